// Part of the engine stand-in for Unity 4: input, as the host feeds it between frames (keys, mouse
// buttons and position, touches), read by the scripts through the engine's Input API.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only a subset of keys, numbered 0 upward in declaration order; Unity's KeyCode has many more
	/// members with fixed values such as Space = 32 and A = 97, so casts between KeyCode and int
	/// give other numbers here.
	/// </summary>
	public enum KeyCode
	{
		None,
		Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		LeftShift, RightShift, LeftControl, RightControl
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	/// <summary>
	/// Public fields here; Unity's Touch exposes these as read-only properties and also has
	/// deltaTime and tapCount, which this struct lacks.
	/// </summary>
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_KeysHeld = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_KeysPressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_KeysReleased = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
		internal static readonly bool[] s_MouseHeld = new bool[3];
		internal static readonly bool[] s_MousePressed = new bool[3];
		internal static readonly bool[] s_MouseReleased = new bool[3];
		static readonly bool[] s_MouseDown = new bool[3];
		static readonly bool[] s_MouseUp = new bool[3];
		internal static Vector3 s_MousePosition;
		static Vector3 s_LastMousePosition;
		static Vector3 s_MouseDelta;

		sealed class Finger
		{
			internal Vector2 m_Position;
			internal Vector2 m_Last;
			internal bool m_New = true;
			internal bool m_Lifted;
		}

		static readonly SortedDictionary<int, Finger> s_Fingers = new SortedDictionary<int, Finger>();
		static Touch[] s_Touches = new Touch[0];

		internal static void SetTouch(int fingerId, Vector2 position)
		{
			Finger finger;
			if (!s_Fingers.TryGetValue(fingerId, out finger) || finger.m_Lifted)
			{
				finger = new Finger();
				finger.m_Last = position;
				s_Fingers[fingerId] = finger;
			}
			finger.m_Position = position;
		}

		internal static void LiftTouch(int fingerId)
		{
			Finger finger;
			if (s_Fingers.TryGetValue(fingerId, out finger))
			{
				finger.m_Lifted = true;
			}
		}

		/// <summary>
		/// Turns what the host fed since the last frame into this frame's state.
		/// </summary>
		internal static void BeginFrame()
		{
			Swap(s_KeysPressed, s_KeysDown);
			Swap(s_KeysReleased, s_KeysUp);
			for (int i = 0; i < 3; i++)
			{
				s_MouseDown[i] = s_MousePressed[i];
				s_MouseUp[i] = s_MouseReleased[i];
				s_MousePressed[i] = false;
				s_MouseReleased[i] = false;
			}
			s_MouseDelta = s_MousePosition - s_LastMousePosition;
			s_LastMousePosition = s_MousePosition;

			List<Touch> touches = new List<Touch>();
			List<int> gone = new List<int>();
			foreach (KeyValuePair<int, Finger> pair in s_Fingers)
			{
				Finger finger = pair.Value;
				Touch touch = new Touch();
				touch.fingerId = pair.Key;
				touch.position = finger.m_Position;
				touch.deltaPosition = finger.m_Position - finger.m_Last;
				if (finger.m_New)
				{
					touch.phase = TouchPhase.Began;
					finger.m_New = false;
				}
				else if (finger.m_Lifted)
				{
					touch.phase = TouchPhase.Ended;
					gone.Add(pair.Key);
				}
				else
				{
					touch.phase = touch.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
				}
				finger.m_Last = finger.m_Position;
				touches.Add(touch);
			}
			foreach (int id in gone)
			{
				s_Fingers.Remove(id);
			}
			s_Touches = touches.ToArray();
		}

		static void Swap(HashSet<KeyCode> fed, HashSet<KeyCode> frame)
		{
			frame.Clear();
			frame.UnionWith(fed);
			fed.Clear();
		}

		internal static void Reset()
		{
			s_KeysHeld.Clear();
			s_KeysPressed.Clear();
			s_KeysReleased.Clear();
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			for (int i = 0; i < 3; i++)
			{
				s_MouseHeld[i] = s_MousePressed[i] = s_MouseReleased[i] = s_MouseDown[i] = s_MouseUp[i] = false;
			}
			s_MousePosition = s_LastMousePosition = s_MouseDelta = Vector3.zero;
			s_Fingers.Clear();
			s_Touches = new Touch[0];
		}

		public static Vector3 mousePosition
		{
			get { return s_MousePosition; }
		}

		public static bool GetKey(KeyCode key)
		{
			return s_KeysHeld.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return s_KeysUp.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return s_MouseHeld[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return s_MouseDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return s_MouseUp[button];
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		/// <summary>
		/// Horizontal and Vertical read the arrow keys and A/D/W/S; Mouse X and Mouse Y the mouse's
		/// move in this frame, in pixels.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal":
					return KeyAxis(KeyCode.RightArrow, KeyCode.D) - KeyAxis(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical":
					return KeyAxis(KeyCode.UpArrow, KeyCode.W) - KeyAxis(KeyCode.DownArrow, KeyCode.S);
				// The raw pixel move of the frame; Unity multiplies the mouse delta by the axis's
				// sensitivity from the input settings.
				case "Mouse X":
					return s_MouseDelta.x;
				case "Mouse Y":
					return s_MouseDelta.y;
			}
			throw new System.ArgumentException("Input Axis " + axisName + " is not setup.");
		}

		/// <summary>
		/// The axes are not smoothed here, so the raw value is the same.
		/// </summary>
		public static float GetAxisRaw(string axisName)
		{
			return GetAxis(axisName);
		}

		/// <summary>
		/// Jumps straight to 0 or 1 on the frame a key goes down or up, where Unity's GetAxis ramps
		/// keyboard axes over several frames.
		/// </summary>
		static float KeyAxis(KeyCode arrow, KeyCode letter)
		{
			return s_KeysHeld.Contains(arrow) || s_KeysHeld.Contains(letter) ? 1f : 0f;
		}

		/// <summary>
		/// Fire1 is the left mouse button, Jump the space bar.
		/// </summary>
		public static bool GetButton(string buttonName)
		{
			return ButtonKey(buttonName) == KeyCode.None ? s_MouseHeld[0] : GetKey(ButtonKey(buttonName));
		}

		public static bool GetButtonDown(string buttonName)
		{
			return ButtonKey(buttonName) == KeyCode.None ? s_MouseDown[0] : GetKeyDown(ButtonKey(buttonName));
		}

		public static bool GetButtonUp(string buttonName)
		{
			return ButtonKey(buttonName) == KeyCode.None ? s_MouseUp[0] : GetKeyUp(ButtonKey(buttonName));
		}

		static KeyCode ButtonKey(string buttonName)
		{
			switch (buttonName)
			{
				// Only the left mouse button; Unity's default input settings also map Fire1 to
				// left Control.
				case "Fire1":
					return KeyCode.None;
				case "Jump":
					return KeyCode.Space;
			}
			throw new System.ArgumentException("Input Button " + buttonName + " is not setup.");
		}
	}
}
