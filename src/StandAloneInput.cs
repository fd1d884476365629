/*
 * Reads axes, buttons and the mouse from Unity's Input, except names listed in alwaysUseVirtual,
 * which come from the virtual tables.
 */
using System;
using UnityEngine;

public class StandaloneInput : VirtualInput
{
    public override float GetAxis(string name, bool raw)
    {
        // raw selects GetAxisRaw over the smoothed GetAxis. A name in alwaysUseVirtual must also
        // exist in virtualAxes, or the indexer throws.
        return alwaysUseVirtual.Contains(name) ? virtualAxes[name].GetValue : (raw ? Input.GetAxisRaw(name) : Input.GetAxis(name));
    }


    public override bool GetButton(string name, CrossPlatformInput.ButtonAction action)
    {
        switch (action) {
            case CrossPlatformInput.ButtonAction.GetButton:	return alwaysUseVirtual.Contains(name) ? virtualButtons[name].GetButton : Input.GetButton(name);
            case CrossPlatformInput.ButtonAction.GetButtonDown:	return alwaysUseVirtual.Contains(name) ? virtualButtons[name].GetButtonDown : Input.GetButtonDown(name);
            case CrossPlatformInput.ButtonAction.GetButtonUp:	return alwaysUseVirtual.Contains(name) ? virtualButtons[name].GetButtonUp : Input.GetButtonUp(name);
            // Any other enum value is rejected with an exception rather than returning false.
            default: throw new Exception("Invalid button action.");
        }
    }
	
    public override Vector3 MousePosition()
    {
        return Input.mousePosition;
    }
}
