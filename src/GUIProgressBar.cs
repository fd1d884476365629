/*
 * Draws a horizontal bar by narrowing a GUITexture's pixel inset to a fraction of its starting
 * width. Start picks the value to follow from the object's name and schedules SetBasicRect, which
 * records the full inset and empties the bar. Each Update reads that value from
 * CharacterControllerScript or GamePlayManager as a percentage and redraws only when it has
 * changed.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class GUIProgressBar : MonoBehaviour {

	Rect _TextureCompleteRect;
	Rect _TextureCurrentRect;
	public float mf_Percentage;
	public float f_PercentageVisible;
	public bool mb_health;
	public bool mb_stamina;
	public bool mb_hunger;
	public bool mb_thirst;
	public bool mb_dead;
	public bool mb_eatbar;



	bool mb_SetRectInStart;

	// Use this for initialization
	void Start () {
		mb_dead = false;
		mb_health = false;
		mb_stamina = false;
		mb_hunger = false;
		mb_thirst = false;
		mb_eatbar = false;
		if (gameObject.name == "HealthBar2")
		{
			mb_health = true;
		}
		else if (gameObject.name == "EnergyBar2")
		{
			mb_stamina = true;
		}
		else if (gameObject.name == "DrinkBar2")
		{
			mb_thirst = true;
		}
		else if (gameObject.name == "HungerBar2")
		{
			mb_hunger = true;
		}
		else if (gameObject.name == "EatingBar")
		{
			mb_eatbar = true;
		}
		
		// A zero-delay Invoke runs SetBasicRect after Start rather than inside it, and Update
		// leaves the bar alone until mb_SetRectInStart is set.
		Invoke ("SetBasicRect", 0);
	}
	
	// Retrieves object bounds
	void SetBasicRect(){
		_TextureCompleteRect = guiTexture.pixelInset;
		_TextureCurrentRect = _TextureCompleteRect;
		mb_SetRectInStart= true;
		SetPercentage(0);
	}
	
	// Update is called once per frame
	void Update () {
		// When the player dies, the bar drops to zero, and mb_dead keeps this branch from running
		// again.
		if(StaticVariables.sv_playerDead && !mb_dead){
			Debug.Log("Player Dead ");
			mf_Percentage =0;
			if(f_PercentageVisible !=mf_Percentage){
				f_PercentageVisible= mf_Percentage;
				SetPercentage(f_PercentageVisible);
				mb_dead = true;
			}
		}
		else{
				if(mb_health){
					
					// Player stats run from 0 to 10, so scaling by ten gives a percentage, e.g.
					// 7.5 becomes 75.
					mf_Percentage = (CharacterControllerScript.Instance.mf_HealthAvaliable/10f)*100 ;
					
				}
				else if(mb_hunger){
					
					mf_Percentage = (CharacterControllerScript.Instance.mf_HungryAvaliable/10f)*100 ;
					
				}
				else if(mb_thirst){
					
					mf_Percentage = (CharacterControllerScript.Instance.mf_ThirstyAvaliable/10f)*100 ;
					
				}
				else if(mb_stamina){
					
					mf_Percentage = (CharacterControllerScript.Instance.mf_EnergyAvaliable/10f)*100 ;
					
				}	
				else if(mb_eatbar){
					
					mf_Percentage = CharacterControllerScript.Instance.mf_eatingPercentage;
					
				}	
				else {
					// An object with none of the known names shows level experience, used unscaled
					// as a percentage.
					mf_Percentage = GamePlayManager.Instance.mf_levelExp;
				}		
		}
			
		// The rect is rebuilt only during Play, only when the value changed, and only once
		// SetBasicRect has taken the full width.
		if(mb_SetRectInStart && GamePlayManager.Instance.mGameState == eGAME_STATE.Play && f_PercentageVisible !=mf_Percentage){
			f_PercentageVisible= mf_Percentage;
			SetPercentage(f_PercentageVisible);
			
		}
		
	}
	
	// Sets the rect so it appears as a percentage
	void SetPercentage(float percentageToShow){
		Debug.Log ("Gameo jbo -- " + transform.parent.gameObject.name + " ---- " + _TextureCompleteRect.width);
		// For a 200 pixel bar at 75 percent, this gives 150 pixels; values outside 0 to 100 are
		// clamped to the bar's ends.
		float pixel = _TextureCompleteRect.width * (percentageToShow/100);
		if(pixel < 0)  {
			pixel =0;
		}
		else if(pixel > _TextureCompleteRect.width)
			 {
				pixel = _TextureCompleteRect.width;
			}
		
			// The new rect starts at 0,0, so the bar grows from the inset origin to the right.
			_TextureCurrentRect = new Rect (0, 0 , pixel, _TextureCompleteRect.height);
		guiTexture.pixelInset = _TextureCurrentRect;
	}
}
