/*
 * Toggles all game audio with a screen button. Releasing the mouse inside Btn_Sound's rectangle
 * flips the static Sound flag and sets AudioListener.volume to 0 or 1. Update redraws this
 * object's texture from Sound every frame, so a change made elsewhere also shows here.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public GUITexture Btn_Sound;
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	public static bool Sound = true;
	// Use this for initialization
	void Start () {

		guiTexture.texture = Sound_On_Texture;
	
	}
	
	// Update is called once per frame
	void Update () {
	

		if (Sound)
        {
			guiTexture.texture = Sound_On_Texture;
			
		}
		 if (!Sound)
        {
			guiTexture.texture = Sound_Off_Texture;
			
		}
		if (Input.GetMouseButtonUp(0))
        {
            MouseButtonClick(Input.mousePosition);
        }
	
	}
	
	void MouseButtonClick( Vector3 MousePosi)
    {
		
		
        // The activeInHierarchy check makes the button ignore clicks while it is hidden.
        if (Btn_Sound.GetScreenRect().Contains(MousePosi) && Btn_Sound.gameObject.activeInHierarchy)
        {

				
			if(Sound)
			{
				Sound = false;
					guiTexture.texture = Sound_Off_Texture;
				AudioListener.volume = 0;	
				print("Sound Off");
			}
			else
			{
				Sound = true;
					guiTexture.texture = Sound_On_Texture;
				AudioListener.volume = 1;	
				print("Sound On");
			}			
        }	
	}	
}
