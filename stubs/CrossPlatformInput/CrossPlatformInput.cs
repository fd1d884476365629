// Stands in for the CrossPlatformInput plug-in: axes and buttons read from the active input,
// which holds the on-screen (virtual) buttons and otherwise asks the engine's Input.
using UnityEngine;

public static class CrossPlatformInput
{
	public enum ButtonAction
	{
		GetButton,
		GetButtonDown,
		GetButtonUp
	}

	// The same platform check as ButtonFactory.
#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS || UNITY_WP8 || UNITY_BLACKBERRY
	private static VirtualInput activeInput = new MobileInput();
#else
	private static VirtualInput activeInput = new StandaloneInput();
#endif

	public static void RegisterVirtualButton(VirtualButton button)
	{
		activeInput.RegisterVirtualButton(button);
	}

	public static void UnRegisterVirtualButton(string name)
	{
		activeInput.UnRegisterVirtualButton(name);
	}

	public static float GetAxis(string name)
	{
		return GetAxis(name, false);
	}

	public static float GetAxis(string name, bool raw)
	{
		return activeInput.GetAxis(name, raw);
	}

	public static bool GetButton(string name)
	{
		return activeInput.GetButton(name, ButtonAction.GetButton);
	}

	public static bool GetButtonDown(string name)
	{
		return activeInput.GetButton(name, ButtonAction.GetButtonDown);
	}

	public static bool GetButtonUp(string name)
	{
		return activeInput.GetButton(name, ButtonAction.GetButtonUp);
	}

	// An on-screen axis; none is registered in this game, so it reads 0.
	public class VirtualAxis
	{
		public float GetValue { get; private set; }
	}

	// An on-screen button: held between Pressed and Released; down and up only in the frame they happened.
	public class VirtualButton
	{
		public readonly string name;
		public readonly bool matchWithInputManager;
		private bool m_Pressed;
		private int m_PressedFrame = -1;
		private int m_ReleasedFrame = -1;

		public VirtualButton(string name, bool matchWithInputManager)
		{
			this.name = name;
			this.matchWithInputManager = matchWithInputManager;
		}

		public void Pressed()
		{
			m_Pressed = true;
			m_PressedFrame = Time.frameCount;
		}

		public void Released()
		{
			m_Pressed = false;
			m_ReleasedFrame = Time.frameCount;
		}

		public bool GetButton
		{
			get { return m_Pressed; }
		}

		public bool GetButtonDown
		{
			get { return m_PressedFrame == Time.frameCount; }
		}

		public bool GetButtonUp
		{
			get { return m_ReleasedFrame == Time.frameCount; }
		}
	}
}
