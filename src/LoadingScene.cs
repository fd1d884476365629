/*
 * Shows a full-screen loading image until the scene named in StaticVariables.sv_LoadScene has
 * fully streamed. It then loads that scene after a half-second wait. At start, GuiTextureSizer
 * stretches the image to the screen size.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	
	 float GUIPageWidth = 1280.0f;
	 float GUIPageHeight = 800.0f;
	private float min;
	private float max;
	public GUITexture _loadingScreen;
	// Use this for initialization
	void Start () {
		// WaitForSeconds uses scaled time, so a timeScale of 0 would stop LoadGame from ever
		// finishing its wait.
		Time.timeScale= 1.0f;
		GuiTextureSizer(_loadingScreen);
	}
	
	// Update is called once per frame
	void Update () {
	float progress=	Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene);
		if(min <= progress)
	  {
		min++;	  	

			}	
				
			if(Application.GetStreamProgressForLevel(StaticVariables.sv_LoadScene) == 1){
			
			StartCoroutine(LoadGame(0.5f));
		}
		
		
	
	}
	
	IEnumerator LoadGame(float _time)
	{
		yield return new WaitForSeconds(_time);		
			Application.LoadLevel(StaticVariables.sv_LoadScene);
	}
	
	void GuiTextureSizer(GUITexture GUITextureName)
	{
		if (GUITextureName.guiTexture.texture != null) {
            // Screen size is read only once, in Start; a later resolution change does not resize
            // the image.
            GUITextureName.pixelInset= new Rect(0,0, Screen.width , Screen.height); 
		}
		
	}	
	
	
}
