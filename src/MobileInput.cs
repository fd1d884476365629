/*
 * Answers input queries from the virtual axis and button tables. Buttons fall back to Unity's
 * Input when no virtual button has that name. Axes fall back to 0 instead, and the mouse position
 * always comes from the virtual value.
 */
using UnityEngine;

public class MobileInput : VirtualInput
{
    public override float GetAxis(string name, bool raw)
    {
        // An axis that was never registered reads 0, not the hardware value.
        return virtualAxes.ContainsKey(name) ? virtualAxes[name].GetValue : 0;
    }

    public override bool GetButton(string name, CrossPlatformInput.ButtonAction action)
    {
		if (virtualButtons.ContainsKey(name)) {
				switch (action){
				case CrossPlatformInput.ButtonAction.GetButton:	return virtualButtons[name].GetButton;
				case CrossPlatformInput.ButtonAction.GetButtonDown:	return virtualButtons[name].GetButtonDown;
				case CrossPlatformInput.ButtonAction.GetButtonUp:	return virtualButtons[name].GetButtonUp;
				}
		} else {
			switch (action){
				case CrossPlatformInput.ButtonAction.GetButton:	return Input.GetButton(name);
				case CrossPlatformInput.ButtonAction.GetButtonDown:	return Input.GetButtonDown(name);
				case CrossPlatformInput.ButtonAction.GetButtonUp:	return Input.GetButtonUp(name);
			}				
		}
		// Reached only for an action value outside the three cases handled above.
		return false;
		
    }

    public override Vector3 MousePosition()
    {
        return virtualMousePosition;
    }
}
