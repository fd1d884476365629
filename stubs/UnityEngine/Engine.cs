// Part of the engine stand-in for Unity 4: the frame loop, scenes, messages, coroutines and
// invokes, and the host side (Engine) that a program uses to register scenes, run frames and feed
// input. The game's scripts never call Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Component> s_Components = new List<Component>();
		internal static readonly List<CoroutineState> s_Coroutines = new List<CoroutineState>();
		internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static bool s_MakingPrefab;
		static bool s_Loading;
		internal static string s_LoadedLevel = "";
		internal static string s_PendingLevel;

		/// <summary>
		/// Real seconds per frame; scaled time advances by this times Time.timeScale.
		/// </summary>
		public static float FrameStep = 1f / 60f;

		public static void Register(string scene, Action builder)
		{
			s_Builders[scene] = builder;
		}

		internal static bool IsRegistered(string scene)
		{
			return s_Builders.ContainsKey(scene);
		}

		/// <summary>
		/// Makes a game object that stays out of the scene, to be cloned by Instantiate.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			s_MakingPrefab = true;
			try
			{
				return new GameObject(name);
			}
			finally
			{
				s_MakingPrefab = false;
			}
		}

		/// <summary>
		/// Loads a scene at once, as the engine loads the first scene of a build.
		/// </summary>
		public static void Load(string scene)
		{
			s_PendingLevel = null;
			Clear();
			s_LoadedLevel = scene;
			s_Loading = true;
			try
			{
				s_Builders[scene]();
			}
			finally
			{
				s_Loading = false;
			}
			foreach (Component c in s_Components.ToArray())
			{
				Refresh(c);
			}
		}

		/// <summary>
		/// One frame: the Starts that are due, the Updates, the invokes that are due (so one made in
		/// Start with no delay runs after the first Update), the coroutines, physics and triggers,
		/// the destroys, then a scene load that was asked for.
		/// </summary>
		public static void Frame()
		{
			Time.Advance(FrameStep);
			Input.BeginFrame();
			foreach (Component c in s_Components.ToArray())
			{
				if (c.m_Live && !c.m_Started && !c.m_Destroyed)
				{
					c.m_Started = true;
					Message(c, "Start");
				}
			}
			foreach (Component c in s_Components.ToArray())
			{
				if (c.m_Live && c.m_Started && !c.m_Destroyed)
				{
					Message(c, "Update");
				}
			}
			RunInvokes();
			RunCoroutines();
			Physics.Step();
			foreach (Object o in s_DestroyQueue.ToArray())
			{
				DestroyNow(o);
			}
			s_DestroyQueue.Clear();
			if (s_PendingLevel != null)
			{
				Load(s_PendingLevel);
			}
		}

		/// <summary>
		/// Runs frames for that many seconds of real time.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>
		/// Ends the scene and sets time, input, screen and prefs back to a new start.
		/// </summary>
		public static void Reset()
		{
			Clear();
			s_LoadedLevel = "";
			s_PendingLevel = null;
			Time.Reset();
			Input.Reset();
			SetScreen(1280, 800);
			SetPrefsFile(null);
		}

		public static void SetScreen(int width, int height)
		{
			Screen.s_Width = width;
			Screen.s_Height = height;
		}

		/// <summary>
		/// Prefs are read from this file and written to it on each change; null keeps them in
		/// memory only, starting empty.
		/// </summary>
		public static void SetPrefsFile(string path)
		{
			PlayerPrefs.Open(path);
		}

		public static void Seed(int seed)
		{
			Random.InitState(seed);
		}

		public static void PressKey(KeyCode key)
		{
			Input.s_KeysHeld.Add(key);
			Input.s_KeysPressed.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			Input.s_KeysHeld.Remove(key);
			Input.s_KeysReleased.Add(key);
		}

		public static void MoveMouse(float x, float y)
		{
			Input.s_MousePosition = new Vector3(x, y, 0);
		}

		public static void PressMouse(int button)
		{
			Input.s_MouseHeld[button] = true;
			Input.s_MousePressed[button] = true;
		}

		public static void ReleaseMouse(int button)
		{
			Input.s_MouseHeld[button] = false;
			Input.s_MouseReleased[button] = true;
		}

		/// <summary>
		/// Puts a finger down at that pixel, or moves it there when it is down already.
		/// </summary>
		public static void Touch(int fingerId, float x, float y)
		{
			Input.SetTouch(fingerId, new Vector2(x, y));
		}

		public static void LiftTouch(int fingerId)
		{
			Input.LiftTouch(fingerId);
		}

		static void Clear()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.m_Parent == null)
				{
					DestroyNow(go);
				}
			}
			s_Objects.Clear();
			s_Components.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_DestroyQueue.Clear();
			Physics.s_Touching.Clear();
		}

		/// <summary>
		/// Brings a component's calls up to date with its state: Awake when its object is first
		/// active, OnEnable when it becomes enabled on an active object, OnDisable when it stops
		/// being so. Nothing is called while a scene is being built.
		/// </summary>
		internal static void Refresh(Component c)
		{
			if (s_Loading || c.m_Destroyed)
			{
				return;
			}
			if (!c.m_Awoken && c.gameObject.activeInHierarchy)
			{
				c.m_Awoken = true;
				Message(c, "Awake");
			}
			bool active = c.gameObject.activeInHierarchy;
			bool live = active && c.IsEnabled && !c.m_Destroyed;
			if (live != c.m_Live)
			{
				c.m_Live = live;
				if (!active)
				{
					StopCoroutines(s => s.m_Owner == c);
				}
				Message(c, live ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				Refresh(c);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				Refresh(child.gameObject);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null && !s_DestroyQueue.Contains(obj))
			{
				s_DestroyQueue.Add(obj);
			}
		}

		/// <summary>
		/// Every script of the object and its children gets OnDisable and OnDestroy while all of
		/// them still stand; then they are gone.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			List<Component> components = new List<Component>();
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				components.Add((Component)obj);
			}
			else
			{
				Collect(go, components);
			}
			foreach (Component c in components)
			{
				if (c.m_Live)
				{
					c.m_Live = false;
					Message(c, "OnDisable");
				}
			}
			foreach (Component c in components)
			{
				if (c.m_Awoken)
				{
					Message(c, "OnDestroy");
				}
			}
			foreach (Component c in components)
			{
				c.m_Destroyed = true;
				StopCoroutines(s => s.m_Owner == c);
				s_Invokes.RemoveAll(i => i.m_Owner == c);
				s_Components.Remove(c);
				if ((object)go != null && c is Transform)
				{
					c.gameObject.m_Destroyed = true;
					s_Objects.Remove(c.gameObject);
				}
			}
			if ((object)go == null)
			{
				((Component)obj).gameObject.m_Components.Remove((Component)obj);
			}
			else if (go.transform.m_Parent != null)
			{
				go.transform.m_Parent.m_Children.Remove(go.transform);
			}
		}

		static void Collect(GameObject go, List<Component> components)
		{
			components.AddRange(go.m_Components);
			foreach (Transform child in go.transform.m_Children)
			{
				Collect(child.gameObject, components);
			}
		}

		/// <summary>
		/// Copies a game object, its components' fields and its children; references inside the
		/// copied hierarchy are pointed at the copies.
		/// </summary>
		internal static GameObject Clone(GameObject source, Transform parent)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, parent, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform)
				{
					continue;
				}
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(from);
						object copy;
						if (value != null && map.TryGetValue(value, out copy))
						{
							value = copy;
						}
						f.SetValue(pair.Value, value);
					}
				}
			}
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			bool loading = s_Loading;
			s_Loading = true;
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			if (!source.activeSelf)
			{
				clone.SetActive(false);
			}
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.m_GameObject = clone;
				clone.m_Components.Add(copy);
				s_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.m_Children)
			{
				CloneTree(child.gameObject, clone.transform, map);
			}
			s_Loading = loading;
			return clone;
		}

		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			if (!Broadcast(go, methodName, value, hasValue))
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls the method on every script of the object that has it; true when one had it.
		/// </summary>
		internal static bool Broadcast(GameObject go, string methodName, object value, bool hasValue)
		{
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_Destroyed)
				{
					bool has;
					Call(c, methodName, value, hasValue, out has);
					found |= has;
				}
			}
			return found;
		}

		static void Message(Component c, string methodName)
		{
			if (c is MonoBehaviour)
			{
				bool found;
				Call(c, methodName, null, false, out found);
			}
		}

		/// <summary>
		/// Calls a method by name, whatever its access; an exception it throws is logged, as the
		/// engine does, and the caller goes on.
		/// </summary>
		internal static object Call(object target, string methodName, object value, bool hasValue, out bool found)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName, hasValue ? 1 : 0);
			if (method == null && hasValue)
			{
				method = FindMethod(target.GetType(), methodName, 0);
			}
			found = method != null;
			if (method == null)
			{
				return null;
			}
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 1 && value is IConvertible && !parameters[0].ParameterType.IsInstanceOfType(value))
			{
				value = Convert.ChangeType(value, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
			}
			try
			{
				return method.Invoke(target, parameters.Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		internal static void LogException(Exception e)
		{
			string where = e.TargetSite == null ? "" : " (" + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name + ")";
			Debug.LogError(e.GetType().Name + ": " + e.Message + where);
		}

		static MethodInfo FindMethod(Type type, string methodName, int parameters)
		{
			(Type, string, int) key = (type, methodName, parameters);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == methodName && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
				}
			}
			s_Methods[key] = found;
			return found;
		}

		internal sealed class CoroutineState
		{
			internal MonoBehaviour m_Owner;
			internal IEnumerator m_Routine;
			internal string m_MethodName;
			internal int m_ResumeFrame;
			internal float m_ResumeTime;
			internal bool m_Stopped;
		}

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour m_Owner;
			internal readonly string m_MethodName;
			internal float m_Time;
			internal readonly float m_Rate;

			internal Invocation(MonoBehaviour owner, string methodName, float time, float rate)
			{
				m_Owner = owner;
				m_MethodName = methodName;
				m_Time = time;
				m_Rate = rate;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			CoroutineState state = new CoroutineState();
			state.m_Owner = owner;
			state.m_Routine = routine;
			state.m_MethodName = methodName;
			s_Coroutines.Add(state);
			Step(state);
			return new Coroutine();
		}

		internal static void StopCoroutines(Predicate<CoroutineState> match)
		{
			foreach (CoroutineState s in s_Coroutines.FindAll(match))
			{
				s.m_Stopped = true;
			}
			s_Coroutines.RemoveAll(match);
		}

		static void Step(CoroutineState state)
		{
			bool more;
			try
			{
				more = state.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			if (!more || state.m_Stopped)
			{
				s_Coroutines.Remove(state);
				return;
			}
			WaitForSeconds wait = state.m_Routine.Current as WaitForSeconds;
			if (wait != null)
			{
				state.m_ResumeFrame = 0;
				state.m_ResumeTime = Time.time + wait.m_Seconds;
			}
			else
			{
				state.m_ResumeFrame = Time.frameCount + 1;
				state.m_ResumeTime = float.MinValue;
			}
		}

		static void RunCoroutines()
		{
			foreach (CoroutineState state in s_Coroutines.ToArray())
			{
				if (state.m_Stopped)
				{
					continue;
				}
				if (Time.frameCount >= state.m_ResumeFrame && Time.time >= state.m_ResumeTime)
				{
					Step(state);
				}
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(invocation) || Time.time < invocation.m_Time)
				{
					continue;
				}
				if (invocation.m_Rate < 0)
				{
					s_Invokes.Remove(invocation);
				}
				else
				{
					invocation.m_Time += Math.Max(invocation.m_Rate, FrameStep);
				}
				bool found;
				Call(invocation.m_Owner, invocation.m_MethodName, null, false, out found);
				if (!found)
				{
					Debug.LogError("Trying to Invoke method: " + invocation.m_Owner.GetType().Name + "." + invocation.m_MethodName + " couldn't be called.");
				}
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public static class Time
	{
		static float s_Time;
		static float s_DeltaTime;
		static float s_TimeScale = 1f;
		static float s_UnscaledDeltaTime;
		static int s_FrameCount;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value; }
		}

		internal static void Advance(float step)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = step;
			s_DeltaTime = step * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = 0;
			s_DeltaTime = 0;
			s_TimeScale = 1f;
			s_UnscaledDeltaTime = 0;
		}
	}

	public static class Application
	{
		public static string loadedLevelName
		{
			get { return Engine.s_LoadedLevel; }
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!Engine.IsRegistered(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.s_PendingLevel = name;
		}

		/// <summary>
		/// A standalone build holds all its scenes: 1 for a scene it has, else 0.
		/// </summary>
		public static float GetStreamProgressForLevel(string name)
		{
			return name != null && Engine.IsRegistered(name) ? 1f : 0f;
		}
	}

	public static class Screen
	{
		internal static int s_Width = 1280;
		internal static int s_Height = 800;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Log(message);
		}
	}

	/// <summary>
	/// Ints by key, kept in memory and, where the host names a file, written to it on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_Values = new Dictionary<string, int>();
		static string s_Path;

		internal static void Open(string path)
		{
			s_Values.Clear();
			s_Path = path;
			if (path == null || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 2)
				{
					s_Values[parts[0]] = int.Parse(parts[1]);
				}
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return s_Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
			if (s_Path == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in s_Values)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(s_Path, lines);
		}

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}
	}
}
