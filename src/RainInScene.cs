using UnityEngine;

/// <summary>
/// Toggles rain every mf_rainTime seconds and dims the scene light while it rains.
/// </summary>
public class RainInScene : MonoBehaviour {
	//This script is responsible for rain effect in the Game.
	
	
	GameObject mg_rain;						// Rain GameObject.
	Light ml_environmentLight;			// Light Script that controls the intensity of light after rain.
	
	public float mf_rainTime;			// Time after which rain will Start again. 
	public float mf_saveTime;			// This holes the value of initial value for resetting rain timer.
	
	bool mb_rain;							// Boolean for RainControll script.	Restric sudden falls of rain.
	bool mb_dark;							// Boolean for Darkening the scene.
	
	AudioSource maudio_rain;				// Sound for rain.

	
	// Use this for initialization
	void Start () 
	{
		// Keeps the inspector value so the timer can be reset after each toggle.
		mf_saveTime = mf_rainTime;
		mb_rain = false;
		mb_dark = false;
		// The first child must be the rain object.
		mg_rain = transform.GetChild(0).gameObject;
		mg_rain.SetActive(false);
		ml_environmentLight = GameObject.FindGameObjectWithTag("Light").GetComponent<Light>();
		maudio_rain = GameObject.FindGameObjectWithTag("RainSound").audio;
}
	
	// Update is called once per frame
	void Update () 
	{
		mf_rainTime -= Time.deltaTime;
		
		//RainControll is called each time the rain timer runs out.
		if(mf_rainTime <= 0f && !mb_rain)
		{
			// mb_rain makes RainControll run once per timeout; RainControll resets the timer and
			// clears the flag.
			mb_rain =true;
			RainControll();
		}	
			
		if(!mb_dark)
		{
// The light eases toward 0.5 when dry and 0.1 while raining, moving about deltaTime of the gap
// each frame.
ml_environmentLight.intensity = Mathf.Lerp(ml_environmentLight.intensity,0.5f,Time.deltaTime);	
		}else
		{
ml_environmentLight.intensity = Mathf.Lerp(ml_environmentLight.intensity,0.1f,Time.deltaTime);
		}	
	}
	
	/// <summary>
	/// This function introduces rain in the scene.
	/// </summary>
	public void RainControll()
	{
		
		// Each call flips the state, so one timeout starts rain and the next one stops it.
		if(mg_rain.activeInHierarchy)
		{
			mg_rain.SetActive(false);
			mb_dark= false;
			maudio_rain.Stop();
		}else
		{
			mg_rain.SetActive(true);
			mb_dark= true;
			maudio_rain.Play();
		}
		mf_rainTime = mf_saveTime;
		mb_rain = false;
	}
}
