using UnityEngine;
using System.Collections;

/// <summary>
/// Scales the experience bar to the screen and fills it gradually after experience is gained.
/// </summary>
public class LevelManager : MonoBehaviour {
	public GUITexture _levelBar;
	public GUITexture _levelBarFrame;
	[HideInInspector()]
	public float _levelBarFull;
	[HideInInspector()]
	public float _progValue;
	[HideInInspector()]
	public float _expPercentage;
	[HideInInspector()]
	public float _expAdder;
	
	public float _expGain;
	public bool mb_gainedExp;
	
	//sets the pixelInset width in proportion to the screen. This number is the Page width when resolution is set to 1280x800
	private float GUIPageWidth = 1280;
	//sets the pixelInset height in proportion to the screen.  This number is the Page height when resolution is set to 1280x800
	private float GUIPageHeight = 800;
	
	// Use this for initialization
	void Start () {
		
		GuiTextureSizer(_levelBar);
		GuiTextureSizer(_levelBarFrame);
		// Full width is taken after scaling, so the fill amount is in screen pixels.
		_levelBarFull = _levelBar.pixelInset.width;
		
		_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x , _levelBar.pixelInset.y, 0 , _levelBar.pixelInset.height);
	}
	
	// Update is called once per frame
	void Update () {
		if(mb_gainedExp){
			ExperienceGain();
		}
	}
	
	void ExperienceGain(){
		// Treats 1000 experience as a full bar: _expGain 250 gives 25 percent.
		_expPercentage = _expGain/1000 * 100;
		// With a 400 px bar at 25 percent, _progValue is 100 px to add, on top of what an earlier
		// gain has not filled yet.
		_progValue = _progValue - _expAdder + _levelBarFull/100 * _expPercentage;
		mb_gainedExp = false;
		_expAdder = 0;
		// Each step adds 0.1 px every 0.01 s or more, so 100 px takes at least 10 s. An earlier
		// fill still running is stopped, and this one carries on from where it was.
		StopAllCoroutines();
		StartCoroutine(LevelBar(0.01f));
	}
	
	IEnumerator LevelBar(float _incTime){
		yield return new WaitForSeconds(_incTime);
		//If the Width of the progress bar hasn't filled past the total width yet
		if(_levelBar.pixelInset.width <= _levelBarFull){
			//If the experience adder is less then the the calculation of experience
			if(_expAdder <= _progValue){
				//incrementally fill the progress bar
				_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x , _levelBar.pixelInset.y, _levelBar.pixelInset.width + 0.1f , _levelBar.pixelInset.height);
				//Add on to the exp ammount gained
				_expAdder += 0.1f;
				//start the cycle again
				StartCoroutine(LevelBar(0.01f));
			}
			
		}
		//Keep the progress bar from leaking out of its frame if the total width is exceeded.
		else{
			// Overflowing the frame resets the bar to empty and the fill carries on from zero,
			// like rolling into a new level.
			_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x , _levelBar.pixelInset.y, 0 , _levelBar.pixelInset.height);
			//If the experience adder is less then the the calculation of experience
			if(_expAdder <= _progValue){
				//incrementally fill the progress bar
				_levelBar.pixelInset = new Rect(_levelBar.pixelInset.x , _levelBar.pixelInset.y, _levelBar.pixelInset.width + 0.1f , _levelBar.pixelInset.height);
				//Add on to the exp ammount gained
				_expAdder += 0.1f;
				//start the cycle again
				StartCoroutine(LevelBar(0.01f));
			}
			
		}
		
		
		
	}
	
	void GuiTextureSizer(GUITexture GUITextureName){
		// Scales each texture by its share of a 1280x800 layout: a 640 px texture on a 1920 px
		// wide screen becomes 960 px.
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureName.texture.width/GUIPageWidth), Screen.height * (GUITextureName.texture.height/GUIPageHeight));
	
	}
}
