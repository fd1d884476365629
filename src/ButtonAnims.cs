/*
 * Shows an optional black texture while the object is enabled. On every enable after the first, it
 * restarts each assigned button's move by calling CallStart.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour {

	public MoveUIBase[] _buttons;
	bool firstTime = false;
	
	public bool blackScreen = false;
	public GameObject _blackTexture = null;
	// Use this for initialization

	void OnEnable()
	{
		if(blackScreen)
		{
			_blackTexture.renderer.enabled = true;
		}
		// The first OnEnable only sets the flag, so the buttons do not restart when the object
		// first appears.
		if(!firstTime)
		{
			firstTime = true;
			return;
		}
		for(int i = 0; i < _buttons.Length; i++)
		{
			_buttons[i].CallStart();
		}
	}
	
	void OnDisable() {
		if(blackScreen && _blackTexture != null && _blackTexture.renderer.enabled == true)
		{
			_blackTexture.renderer.enabled = false;
		}
		}
	

	void Start () {
		if(blackScreen)
		{
			_blackTexture.renderer.enabled = true;
		}
	
	}
}
