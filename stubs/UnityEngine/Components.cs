// Part of the engine stand-in for Unity 4: the built-in components the scripts use, as state only
// (no rendering, animation or sound behind them), the camera's projection, GUI screen rects and the
// attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type;

		public RequireComponent(Type requiredComponent)
		{
			m_Type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// A blank placeholder for the art: only its size.
	/// </summary>
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}
	}

	/// <summary>
	/// A 2D element placed by its transform's x and y in viewport space (0 to 1).
	/// </summary>
	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height, 0, 0);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!s_Shaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				s_Shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			m_Offsets[propertyName] = offset;
		}
	}

	public class Renderer : Behaviour
	{
		Material m_Material;

		public Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material(Shader.Find("Diffuse"));
				}
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>
	/// Plays nothing: it remembers the clip it was last asked to play, and each clip's speed.
	/// </summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_LastPlayed;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!m_States.TryGetValue(name, out state))
				{
					state = new AnimationState();
					m_States[name] = state;
				}
				return state;
			}
		}

		/// <summary>
		/// The name of the clip last played or faded to, for the host to show.
		/// </summary>
		public string lastPlayed
		{
			get { return m_LastPlayed; }
		}

		public void CrossFade(string animation)
		{
			m_LastPlayed = animation;
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			m_LastPlayed = clip.name;
			return true;
		}

		public bool Play(string animation)
		{
			m_LastPlayed = animation;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> m_Integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			m_Integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			return m_Integers.TryGetValue(name, out value) ? value : 0;
		}
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public bool isPlaying
		{
			get { return m_Playing; }
		}

		public void Play()
		{
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	/// <summary>
	/// A perspective camera along its forward axis; it draws nothing.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// The first enabled camera tagged MainCamera on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.s_Components)
				{
					Camera camera = c as Camera;
					if (camera != null && camera.m_Live && camera.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}

		float HalfHeight
		{
			get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		}

		float Aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (position.x / Screen.width * 2 - 1) * HalfHeight * Aspect;
			float y = (position.y / Screen.height * 2 - 1) * HalfHeight;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		/// <summary>
		/// Screen pixels, with z the distance in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float x = (local.x / (local.z * HalfHeight * Aspect) + 1) * 0.5f * Screen.width;
			float y = (local.y / (local.z * HalfHeight) + 1) * 0.5f * Screen.height;
			return new Vector3(x, y, local.z);
		}
	}
}
