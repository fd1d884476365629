using UnityEngine;

[RequireComponent(typeof (GUIElement))]
public class Button : MonoBehaviour
{
    // A controller gameobject (eg. a virtual thumbstick) will want to retrieve the virtual button
    // and it will call these functions on it.

    private AbstractButton m_Button;
    public string buttonName = "Fire1";
    public bool pairedWithInputManager;

    /// <summary>
    /// A new platform button is built on every enable and keeps the element's screen rect as it is
    /// at that moment.
    /// </summary>
    private void OnEnable()
    {
        m_Button = ButtonFactory.GetPlatformSpecificButtonImplementation();
        m_Button.Enable(buttonName, pairedWithInputManager, this.GetComponent<GUIElement>().GetScreenRect());
    }


    private void OnDisable()
    {
        m_Button.Disable();
    }


    private void Update()
    {
        m_Button.Update();
    }
}
