/*
 * Keeps a static reference to the active menu manager. Two timed coroutines play the settings dog
 * animation, start the piss particle emitter, and stop the emitter three seconds later.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This class is reponsible for Handling Menu Scripts
/// </summary>
public class MenuManager : MonoBehaviour {
	public static MenuManager s_menuControl;
	public GameObject _setDog;
	public UIparent s_settingsUI;
	public UIparent s_storeUI;	
	public ParticleEmitter mp_pissEffect;
	
	void OnEnable()
	{
		// Only the first enabled instance registers itself. OnDisable clears the reference
		// whichever instance is disabled.
		if(s_menuControl == null)
		{
			s_menuControl = this;
		}		
	}
	
	void OnDisable()
	{
		if(s_menuControl)
		{
			s_menuControl = null;
		}
	}	
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void Settings()
	{		
	}
	
	IEnumerator SettingsDogPiss(float _piss)
	{
		yield return new WaitForSeconds(_piss);		
		_setDog.GetComponent<Animation>().Play();
		mp_pissEffect.emit =true;
		// The stop is scheduled only after the start delay has passed, so emission lasts three
		// seconds from that point.
		StartCoroutine(SettingsStopDogPiss(3.0f));
	}
	
	IEnumerator SettingsStopDogPiss(float _stopPiss)
	{
		yield return new WaitForSeconds(_stopPiss);			
		mp_pissEffect.emit =false;
		}	
	}
