// Stands in for the CrossPlatformInput plug-in's input base: the virtual axes and buttons by name,
// and which names are always read from them instead of the engine's Input.
using System.Collections.Generic;
using UnityEngine;

public abstract class VirtualInput
{
	protected Dictionary<string, CrossPlatformInput.VirtualAxis> virtualAxes = new Dictionary<string, CrossPlatformInput.VirtualAxis>();
	protected Dictionary<string, CrossPlatformInput.VirtualButton> virtualButtons = new Dictionary<string, CrossPlatformInput.VirtualButton>();
	protected List<string> alwaysUseVirtual = new List<string>();
	public Vector3 virtualMousePosition;

	public abstract float GetAxis(string name, bool raw);

	public abstract bool GetButton(string name, CrossPlatformInput.ButtonAction action);

	public abstract Vector3 MousePosition();

	// A button not paired with the input manager is always read virtually.
	public void RegisterVirtualButton(CrossPlatformInput.VirtualButton button)
	{
		virtualButtons[button.name] = button;
		if (!button.matchWithInputManager && !alwaysUseVirtual.Contains(button.name))
		{
			alwaysUseVirtual.Add(button.name);
		}
	}

	public void UnRegisterVirtualButton(string name)
	{
		virtualButtons.Remove(name);
		alwaysUseVirtual.Remove(name);
	}
}
