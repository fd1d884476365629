// Stands in for the CrossPlatformInput plug-in's on-screen button base: a screen rect and the
// virtual button it presses.
using UnityEngine;

public abstract class AbstractButton
{
	protected Rect m_Rect;
	protected CrossPlatformInput.VirtualButton m_Button;

	public void Enable(string name, bool pairedWithInputManager, Rect rect)
	{
		m_Rect = rect;
		m_Button = new CrossPlatformInput.VirtualButton(name, pairedWithInputManager);
		CrossPlatformInput.RegisterVirtualButton(m_Button);
	}

	public void Disable()
	{
		CrossPlatformInput.UnRegisterVirtualButton(m_Button.name);
	}

	public abstract void Update();
}
