/*
 * Runs the menu scene that takes the player from choosing a theme and level to choosing a dog,
 * then loads the play scene. Start stores default unlock counts in PlayerPrefs and reads which
 * dogs are unlocked. In Challenges mode it then shows the theme menu; in any other mode it flies
 * the camera to the dog display after one second. The camera travels along the iTween path
 * "CamToPark" and its reverse, and completion callbacks chain the steps: LevelSelectionMenu runs
 * after the move back, DogToDisplay runs after the move out. mi_dogNumber is shared by the
 * dog-walk methods and their callbacks DogStop and IniPosiDog, which use mb_btnPressed to mark a
 * walk in progress. Releasing the mouse over a tagged, unlocked dog model stores the dog and
 * target scene in StaticVariables and loads the scene "LoadScene".
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// Shared reference to this component. OnEnable sets it only if it is empty; OnDisable clears
	/// it.
	/// </summary>
	public static LevelSelection ms_selectScript;

	/// <summary>
	/// Panels moved on and off screen with MoveInGUI and MoveOutGUI: theme menu, level list, the
	/// dog-selection frame, and one info panel for each of the five dogs.
	/// </summary>
	public UIparent ms_ThemeUI;
	public UIparent ms_LevelSelectionUI;
	public UIparent ms_DogSelectionUI;
	public UIparent ms_dog1UI;
	public UIparent ms_dog2UI;
	public UIparent ms_dog3UI;
	public UIparent ms_dog4UI;
	public UIparent ms_dog5UI;
	/// <summary>
	/// While true, Update turns the camera 10 degrees per second. Start and LevelSelectionMenu set
	/// it; DogSelectionCam clears it so the path tween alone moves the camera.
	/// </summary>
	private bool mb_isCamRotate;
	private bool mb_levelSelection;
	private bool mb_directionChosen;
	/// <summary>
	/// When true, DogToDisplay moves the dog-selection frame in. Start sets it in non-Challenges
	/// mode, and LevelSelectionMenu sets it.
	/// </summary>
	private bool mb_firstDogEntry;
	private float mf_rotateCam;
	private float mf_direction;
	private Vector2 mv_startPosi;
	/// <summary>
	/// Active only while the level list can be scrolled. levelsDisplay turns it on; Start,
	/// ThemeSelectionMenu and DogSelectionCam turn it off.
	/// </summary>
	public GameObject mg_cameraScroll;
	/// <summary>
	/// Active from LevelSelectionMenu until DogToDisplay hides it.
	/// </summary>
	public GameObject mg_levelScroll;
	/// <summary>
	/// Number (1 to 5) of the dog on display. DogSelectionCam resets it to 1. The walk, stop and
	/// reset methods branch on it, and any value outside 1 to 5 matches no branch. DogModelNext and
	/// DogModelPrev expect it to already hold the dog that should end up on display.
	/// </summary>
	public int mi_dogNumber;
	public GUITexture mgui_scrollHint;
	public GUITexture mgui_dogNext;
	public GUITexture mgui_dogPrev;

	/// <summary>
	/// Clips are played by name through each model's Animation component, so every dog model needs
	/// clips with these names.
	/// </summary>
	public AnimationClip anim_Idle;
	public AnimationClip anim_Walk;
	/// <summary>
	/// All five models share one start point (176.3635, 0.2160027, 79.81). A dog walks to x =
	/// 148.7285 to be on display and to x = 116.3975 to leave. Its z stays unchanged.
	/// </summary>
	public GameObject mgo_dog1;
	public GameObject mgo_dog2;
	public GameObject mgo_dog3;
	public GameObject mgo_dog4;
	public GameObject mgo_dog5;
	/// <summary>
	/// Unlock flags for dogs 2 to 5. Update ignores clicks on a locked dog; dog 1 has no flag and
	/// can always be chosen.
	/// </summary>
	private bool mb_dog2;
	private bool mb_dog3;
	private bool mb_dog4;
	private bool mb_dog5;
	/// <summary>
	/// Set when a dog walk starts. Cleared by whichever of DogStop or IniPosiDog runs first.
	/// </summary>
	public bool mb_btnPressed;

	/// <summary>
	/// Boards over locked dogs. DogUnlockedCheck deactivates the board of each unlocked dog and
	/// never reactivates one.
	/// </summary>
	public GameObject mg_dog2Board;
	public GameObject mg_dog3Board;
	public GameObject mg_dog4Board;
	public GameObject mg_dog5Board;

	/// <summary>
	/// Lock icons for levels 2 to 10. Level 1 has none.
	/// </summary>
	public GUITexture mgui_lock2;
	public GUITexture mgui_lock3;
	public GUITexture mgui_lock4;
	public GUITexture mgui_lock5;
	public GUITexture mgui_lock6;
	public GUITexture mgui_lock7;
	public GUITexture mgui_lock8;
	public GUITexture mgui_lock9;
	public GUITexture mgui_lock10;

	/// <summary>
	/// Plays from the moment the dog display opens until GoBackToLevelSelection.
	/// </summary>
	public AudioSource maudio_dogSelection;



	// Use this for initialization
	void OnEnable()
	{
		// Only the first enabled instance is stored; a later instance leaves the reference as it
		// is.
		if(ms_selectScript == null)
		{
			ms_selectScript = this;
		}	
		// OnEnable runs before Start, so the DogUnlockedCheck call in Start sets the flags after
		// this reset.
		mb_dog2 = false;	
		mb_dog3 = false;
		mb_dog4 = false;
		mb_dog5 = false;

	}

	void OnDisable()
	{
		// Clears the shared reference whichever instance it holds.
		if(ms_selectScript != null)
		{
			ms_selectScript = null;
		}	
	}

	void Start()
	{
		// First run default: level 1 of each theme is open.
		if(!PlayerPrefs.HasKey(GameDataSave.pref_sCityUnlocked))
		{
			PlayerPrefs.SetInt(GameDataSave.pref_sCityUnlocked,1);
		}
		if(!PlayerPrefs.HasKey(GameDataSave.pref_sVillageUnlocked))
		{
			PlayerPrefs.SetInt(GameDataSave.pref_sVillageUnlocked,1);
		}
		// Must come after the reset in OnEnable, which Unity's call order ensures on the first
		// run.
		DogUnlockedCheck();
		mb_btnPressed = false;
		// Both scroll objects stay hidden until LevelSelectionMenu and levelsDisplay show them.
		mg_levelScroll.SetActive(false);
		mg_cameraScroll.gameObject.SetActive(false);
		mb_levelSelection =  false;
		mf_rotateCam = transform.rotation.y;
		mb_isCamRotate = true;

		// The mode string must match exactly. Any mode other than "Challenges", FreeRoam included,
		// skips the theme menu.
		if(StaticVariables.sv_selectedGameMode == "Challenges")
		{
			ThemeSelectionMenu();
		}
		else
		{
			mb_firstDogEntry = true;
			// Invoke calls the method by its name string, so renaming DogSelectionCam would
			// silently stop this call. The one-second wait gives the scene time to show before the
			// camera moves.
			Invoke("DogSelectionCam",1);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// The angle is Time.deltaTime × 10, so the speed is 10 degrees per second whatever the
		// frame rate. For example, at 60 fps each frame turns about 0.167 degrees around the
		// camera's own up axis.
		if(mb_isCamRotate)
		{
			mf_rotateCam +=10;
			transform.Rotate(Vector3.up,Time.deltaTime*10);
		}

		RaycastHit _hit;
		// Camera.main needs a camera tagged MainCamera in the scene. The ray is built every frame
		// but used only on a release.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// && short-circuits, so the raycast (range 200 units) runs only on the frame the left
		// button is released. The tag check ignores mi_dogNumber, so any dog model the ray hits
		// counts.
		if(Input.GetMouseButtonUp(0) && Physics.Raycast (ray,out _hit,200))
		{
			// Dog 1 needs no unlock flag.
			if(_hit.transform.tag == "Dog1")
			{
				Debug.Log("DOG1");
				// The dog is stored before the scene is chosen, so it stays set even if no level
				// or mode branch matches below.
				StaticVariables.sv_selectedDog = "Dog1";
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					// Any theme other than exactly "City" uses the Village scene names.
					if(StaticVariables.sv_selectedTheme == "City")
					{
						// Only the strings "Level1" to "Level10" match. Any other value loads
						// nothing.
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							// Each branch stores the target scene name in sv_LoadScene, then loads
							// the scene "LoadScene" instead of the target itself. For example,
							// City with "Level3" stores "City_Level3".
							StaticVariables.sv_LoadScene = "City_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "City_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "City_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "City_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "City_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "City_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "City_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "City_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "City_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "City_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}
					}
					else
					{
						// The same ten level strings map to the "Village_" scene names.
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "Village_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "Village_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "Village_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "Village_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "Village_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "Village_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "Village_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "Village_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "Village_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "Village_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}

					}
				}
				else if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					StaticVariables.sv_LoadScene = "FreeRoam";
					Application.LoadLevel("LoadScene");
				}
			}
			else if(_hit.transform.tag == "Dog2" && mb_dog2)
			{
				Debug.Log("DOG2");
				StaticVariables.sv_selectedDog = "Dog2";
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					if(StaticVariables.sv_selectedTheme == "City")
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "City_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "City_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "City_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "City_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "City_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "City_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "City_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "City_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "City_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "City_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}
					}
					else
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "Village_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "Village_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "Village_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "Village_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "Village_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "Village_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "Village_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "Village_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "Village_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "Village_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}

					}
				}
				else if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					StaticVariables.sv_LoadScene = "FreeRoam";
					Application.LoadLevel("LoadScene");
				}
			}
			else if(_hit.transform.tag == "Dog3" && mb_dog3)
			{
				Debug.Log("DOG3");
				StaticVariables.sv_selectedDog = "Dog3";
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					if(StaticVariables.sv_selectedTheme == "City")
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "City_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "City_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "City_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "City_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "City_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "City_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "City_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "City_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "City_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "City_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}
					}
					else
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "Village_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "Village_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "Village_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "Village_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "Village_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "Village_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "Village_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "Village_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "Village_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "Village_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}

					}
				}
				else if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					StaticVariables.sv_LoadScene = "FreeRoam";
					Application.LoadLevel("LoadScene");
				}
			}	
			else if(_hit.transform.tag == "Dog4" && mb_dog4)
			{
				Debug.Log("DOG4");
				StaticVariables.sv_selectedDog = "Dog4";
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					if(StaticVariables.sv_selectedTheme == "City")
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "City_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "City_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "City_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "City_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "City_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "City_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "City_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "City_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "City_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "City_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}
					}
					else
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "Village_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "Village_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "Village_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "Village_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "Village_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "Village_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "Village_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "Village_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "Village_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "Village_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}

					}
				}
				else if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					StaticVariables.sv_LoadScene = "FreeRoam";
					Application.LoadLevel("LoadScene");
				}
			}	
			else if(_hit.transform.tag == "Dog5" && mb_dog5)
			{
				Debug.Log("DOG5");
				StaticVariables.sv_selectedDog = "Dog5";
				if(StaticVariables.sv_selectedGameMode == "Challenges")
				{
					if(StaticVariables.sv_selectedTheme == "City")
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "City_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "City_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "City_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "City_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "City_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "City_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "City_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "City_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "City_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "City_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}
					}
					else
					{
						switch(StaticVariables.sv_selectedlvl )
						{
						case "Level1":
							StaticVariables.sv_LoadScene = "Village_Level1";
							Application.LoadLevel("LoadScene");
							break;
						case "Level2":
							StaticVariables.sv_LoadScene = "Village_Level2";
							Application.LoadLevel("LoadScene");
							break;
						case "Level3":
							StaticVariables.sv_LoadScene = "Village_Level3";
							Application.LoadLevel("LoadScene");
							break;
						case "Level4":
							StaticVariables.sv_LoadScene = "Village_Level4";
							Application.LoadLevel("LoadScene");
							break;
						case "Level5":
							StaticVariables.sv_LoadScene = "Village_Level5";
							Application.LoadLevel("LoadScene");
							break;
						case "Level6":
							StaticVariables.sv_LoadScene = "Village_Level6";
							Application.LoadLevel("LoadScene");
							break;
						case "Level7":
							StaticVariables.sv_LoadScene = "Village_Level7";
							Application.LoadLevel("LoadScene");
							break;
						case "Level8":
							StaticVariables.sv_LoadScene = "Village_Level8";
							Application.LoadLevel("LoadScene");
							break;
						case "Level9":
							StaticVariables.sv_LoadScene = "Village_Level9";
							Application.LoadLevel("LoadScene");
							break;
						case "Level10":
							StaticVariables.sv_LoadScene = "Village_Level10";
							Application.LoadLevel("LoadScene");
							break;
						}

					}
				}
				else if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					StaticVariables.sv_LoadScene = "FreeRoam";
					Application.LoadLevel("LoadScene");
				}
			}	
		}

	}	

	/// <summary>
	/// Shows the theme menu and hides the level list and its scroll. The camera keeps rotating.
	/// </summary>
	public void ThemeSelectionMenu()
	{
		// A fade with time 0 and delay 0 hides the scroll hint at once.
		iTween.FadeTo(mgui_scrollHint.gameObject,iTween.Hash("alpha",0f,
		                                                     "time",0,
		                                                     "delay",0));
		mg_cameraScroll.gameObject.SetActive(false);
		ms_ThemeUI.MoveInGUI();
		ms_LevelSelectionUI.MoveOutGUI();
	}

	/// <summary>
	/// Runs as the OnComplete callback of the reversed camera path in GoBackToLevelSelection. It
	/// sets up the level list with its lock icons and puts every dog back at its start point.
	/// </summary>
	public void LevelSelectionMenu()
	{
		// Moving every dog back to the shared start point means the next dog display always walks
		// a dog in from x = 176.3635.
		mgo_dog1.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		mgo_dog2.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		mgo_dog3.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		mgo_dog4.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		mgo_dog5.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);

		// Neither DogModelNext nor DogModelPrev starts the walk on the dog that enters. That dog
		// relies on the walk set here, or on the walk it got while leaving on an earlier turn.
		mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mg_levelScroll.SetActive(true);
		// levelLockDisplay reads sv_selectedTheme, so the theme must be chosen before this method
		// runs.
		levelLockDisplay();

		mb_firstDogEntry = true;
		mb_isCamRotate = true;

		ms_ThemeUI.MoveOutGUI();
		ms_LevelSelectionUI.MoveInGUI();
		// After one second the scroll hint flashes and the level scroll becomes active.
		StartCoroutine(levelsDisplay(1));

	}

	/// <summary>
	/// Reverses DogSelectionCam: hides every dog panel, stops the music, and flies the camera back
	/// along the same path.
	/// </summary>
	public void GoBackToLevelSelection()
	{
		maudio_dogSelection.Stop();
		ms_dog1UI.MoveOutGUI();
		ms_dog2UI.MoveOutGUI();
		ms_dog3UI.MoveOutGUI();
		ms_dog4UI.MoveOutGUI();
		ms_dog5UI.MoveOutGUI();
		ms_DogSelectionUI.MoveOutGUI();
		// GetPathReversed runs the "CamToPark" points backwards over 2 seconds. When it ends,
		// LevelSelectionMenu rebuilds the level list.
		iTween.MoveTo(gameObject,iTween.Hash("name","CamToPark",
		                                     "path",iTweenPath.GetPathReversed("CamToPark"),
		                                     "time",2,
		                                     "delay",0,
		                                     "easetype",iTween.EaseType.linear,
		                                     "OnComplete","LevelSelectionMenu",
		                                     "OnCompleteTarget",gameObject));
		// Turns the camera to 90 degrees around y over 2.1 seconds. This tween has no callback;
		// the menu comes from the move above.
		iTween.RotateTo(gameObject,iTween.Hash("x",0,
		                                       "y",90,
		                                       "z",0,
		                                       "time",2.1,
		                                       "delay",0,
		                                       "easetype",iTween.EaseType.easeOutSine));

	}

	/// <summary>
	/// Moves the camera from the menu view to the dog display, with dog 1 as the first dog shown.
	/// </summary>
	public void DogSelectionCam()
	{
		iTween.FadeTo(mgui_scrollHint.gameObject,iTween.Hash("alpha",0f,
		                                                     "time",0,
		                                                     "delay",0));
		// The display always starts from dog 1, whichever dog was shown last time.
		mi_dogNumber = 1;
		// Stops the Update rotation so it does not fight the path tween.
		mb_isCamRotate = false;
		ms_ThemeUI.MoveOutGUI();
		ms_LevelSelectionUI.MoveOutGUI();
		mg_cameraScroll.gameObject.SetActive(false);
		iTween.MoveTo(gameObject,iTween.Hash("name","CamToPark",
		                                     "path",iTweenPath.GetPath("CamToPark"),
		                                     "time",2,
		                                     "delay",0,
		                                     "easetype",iTween.EaseType.easeOutSine));
		// The callback sits on the 2.1-second rotation, not on the 2-second move, so DogToDisplay
		// runs 0.1 seconds after the camera arrives, when both tweens have finished.
		iTween.RotateTo(gameObject,iTween.Hash("x",0,
		                                       "y",0,
		                                       "z",0,
		                                       "time",2.1,
		                                       "delay",0,
		                                       "easetype",iTween.EaseType.easeOutSine,
		                                       "OnComplete","DogToDisplay",
		                                       "OnCompleteTarget",gameObject       
		                                       ));


	}

	/// <summary>
	/// Opens or refreshes the dog display for mi_dogNumber. It starts the music, hides the level
	/// scroll, moves that dog's panel in and the other four out, and sets the arrow textures.
	/// </summary>
	public void DogToDisplay()
	{
		maudio_dogSelection.Play();
		mg_levelScroll.SetActive(false);
		// Assigning true here leaves the flag as it was, so the frame moves in whenever the flag
		// was already set.
		if(mb_firstDogEntry)
		{
			mb_firstDogEntry = true;
			ms_DogSelectionUI.MoveInGUI();
		}
		// The previous arrow is hidden at dog 1 and shown again at dog 2. The next arrow is shown
		// at dogs 1 and 4 and hidden at dog 5. At dog 3 both arrows keep their earlier state.
		if(mi_dogNumber == 1)
		{
			mgui_dogPrev.enabled = false;
			mgui_dogNext.enabled = true;
			// Only dog 1 is walked in from here. For the other numbers this method switches panels
			// and arrows only and moves no dog.
			DogModelNext();
			ms_dog1UI.MoveInGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if(mi_dogNumber == 2)
		{
			mgui_dogPrev.enabled = true;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveInGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if(mi_dogNumber == 3)
		{
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveInGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if(mi_dogNumber == 4)
		{
			mgui_dogNext.enabled = true;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveInGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if(mi_dogNumber == 5)
		{
			mgui_dogNext.enabled = false;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveInGUI();
		}
	}

	/// <summary>
	/// Expects mi_dogNumber to already hold the new dog n. Dog n−1 walks from x = 148.7285 out to
	/// 116.3975, and dog n walks from its start at 176.3635 to 148.7285. For example, with n = 3,
	/// dog 2 leaves and dog 3 arrives.
	/// </summary>
	public void DogModelNext()
	{
		// Set before any tween starts. The first callback to finish clears it.
		mb_btnPressed =  true;
		if(mi_dogNumber == 1)
		{
			// Only x and y are given, so iTween keeps the dog's z. Dog 1 arrives 1.2 seconds later
			// and DogStop switches it to idle.
			iTween.MoveTo(mgo_dog1.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));


		}
		else if(mi_dogNumber == 2)
		{
			// The leaving dog was switched to idle by DogStop when it arrived, so it is put back
			// into the walk before it moves.
			mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);
			// With a 0.2-second delay this dog ends at 1.4 seconds. IniPosiDog then sends it back
			// to the start point and clears mb_btnPressed, 0.05 seconds before the arriving dog
			// stops.
			iTween.MoveTo(mgo_dog1.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));

			// The arriving dog starts 0.05 seconds after the leaving one and ends at 1.45 seconds,
			// when DogStop switches it to idle.
			iTween.MoveTo(mgo_dog2.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.25,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));

		}
		else if(mi_dogNumber == 3)
		{
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog2.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));

			iTween.MoveTo(mgo_dog3.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.25,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}
		else if(mi_dogNumber == 4)
		{
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog3.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));

			iTween.MoveTo(mgo_dog4.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.25,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}
		else if(mi_dogNumber == 5)
		{
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog4.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));

			iTween.MoveTo(mgo_dog5.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.25,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}

	}

	/// <summary>
	/// Expects mi_dogNumber to already be lowered to dog n. Dog n+1 walks from 148.7285 to
	/// 116.3975, and dog n, which IniPosiDog returned to x = 176.3635, walks to 148.7285. Both
	/// directions therefore walk the same way. There is no branch for n = 5, since dog 6 does not
	/// exist.
	/// </summary>
	public void DogModelPrev()
	{
		mb_btnPressed =  true;
		if(mi_dogNumber == 1)
		{
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog2.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));
			
			// With no delay, the arriving dog stops at 1.2 seconds. DogStop clears mb_btnPressed
			// then, 0.2 seconds before IniPosiDog runs for the leaving dog.
			iTween.MoveTo(mgo_dog1.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));

		}
		else if(mi_dogNumber == 2)
		{
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog3.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));
			
			iTween.MoveTo(mgo_dog2.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}
		else if(mi_dogNumber == 3)
		{
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog4.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));
			
			iTween.MoveTo(mgo_dog3.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}
		else if(mi_dogNumber == 4)
		{
			mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);
			iTween.MoveTo(mgo_dog5.gameObject,iTween.Hash("x",116.3975f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0.2,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","IniPosiDog","OnCompleteTarget",gameObject));
			
			iTween.MoveTo(mgo_dog4.gameObject,iTween.Hash("x",148.7285f,
			                                              "y",-0.1074042,
			                                              "time",1.2,
			                                              "delay",0,
			                                              "easetype",iTween.EaseType.linear,"OnComplete","DogStop","OnCompleteTarget",gameObject));
		}
	}

	/// <summary>
	/// Callback for the arriving dog's tween. It switches the dog numbered mi_dogNumber to idle.
	/// </summary>
	public void DogStop()
	{
		mb_btnPressed =  false;
		if(mi_dogNumber == 1)
		{
			mgo_dog1.GetComponent<Animation>().CrossFade(anim_Idle.name);
		}
		else if(mi_dogNumber == 2)
		{
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Idle.name);
		}
		else if(mi_dogNumber == 3)
		{
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Idle.name);
		}
		else if(mi_dogNumber == 4)
		{
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Idle.name);
		}
		else if(mi_dogNumber == 5)
		{
			mgo_dog5.GetComponent<Animation>().CrossFade(anim_Idle.name);
		}
	}
	
	/// <summary>
	/// Callback for the leaving dog's tween. It does not know the direction of the move, so it
	/// returns both neighbours of mi_dogNumber to the start point and leaves the displayed dog in
	/// place. It reads mi_dogNumber when the tween ends, not when it starts.
	/// </summary>
	public void IniPosiDog()
	{
		if(mi_dogNumber == 1)
		{
			mgo_dog2.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		}
		else if(mi_dogNumber == 2)
		{
			mgo_dog1.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
			mgo_dog3.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		}
		else if(mi_dogNumber == 3)
		{
			mgo_dog2.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
			mgo_dog4.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		}
		else if(mi_dogNumber == 4)
		{
			mgo_dog3.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
			mgo_dog5.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		}
		else if(mi_dogNumber == 5)
		{
			mgo_dog4.transform.position = new Vector3(176.3635f,0.2160027f,79.81f);
		}
		mb_btnPressed =  false;
	}

	/// <summary>
	/// Timeline after the call: wait _delay seconds (1 from LevelSelectionMenu), fade the hint in
	/// over 0.1 seconds, enable the camera scroll, then fade the hint out from 2 to 3 seconds.
	/// </summary>
	IEnumerator levelsDisplay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		iTween.FadeTo(mgui_scrollHint.gameObject,iTween.Hash("alpha",1f,
		                                                      "time",0.1,
		                                                      "delay",0));
		mg_cameraScroll.gameObject.SetActive(true);
		RemoveScrollHint();

	}

	/// <summary>
	/// The fade-out waits 1 second and then takes 1 second, so the hint stays fully visible for
	/// about a second.
	/// </summary>
	public void RemoveScrollHint()
	{
		iTween.FadeTo(mgui_scrollHint.gameObject,iTween.Hash("alpha",0f,
		                                                     "time",1,
		                                                     "delay",1));

	}
	/// <summary>
	/// Converts the saved dog level into unlock flags using thresholds 5, 7, 10 and 12 for dogs 2
	/// to 5. For example, a value of 8 unlocks dogs 2 and 3 and hides their boards, while dogs 4
	/// and 5 stay locked. A missing key reads as 0 and takes the last branch.
	/// </summary>
	public void DogUnlockedCheck()
	{
		if(PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >=5 && 
		   PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) < 7)
		{
			mb_dog2 = true;

			mg_dog2Board.SetActive(false);
		}

		else if(PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >=7 &&
		        PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) < 10)
		{
			mb_dog2 = true;

			mg_dog2Board.SetActive(false);
			mb_dog3 = true;

			mg_dog3Board.SetActive(false);
		}
		else if(PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >=10 &&
		        PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) < 12)
		{
			mb_dog2 = true;

			mg_dog2Board.SetActive(false);
			mb_dog3 = true;

			mg_dog3Board.SetActive(false);
			mb_dog4 = true;

			mg_dog4Board.SetActive(false);
		}
		else if(PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >=12)
		{
			mb_dog2 = true;

			mg_dog2Board.SetActive(false);
			mb_dog3 = true;
			
			mg_dog3Board.SetActive(false);
			mb_dog4 = true;
			
			mg_dog4Board.SetActive(false);
			mb_dog5 = true;

			mg_dog5Board.SetActive(false);
		}
		else
		{
			mb_dog2 = false;
			mb_dog3 = false;
			mb_dog4 = false;
			mb_dog5 = false;
		}

	}

	/// <summary>
	/// Opens the dog choice only when _levelNumber is at most the saved unlock count for the
	/// current theme, which Start sets to 1 on the first run. Any other theme does nothing.
	/// </summary>
	public void LevelLockCheck(int _levelNumber)
	{
		Debug.Log("lvl no="+_levelNumber);
		if(StaticVariables.sv_selectedTheme == "City")
		{
			Debug.Log("city selected=");
			// Compares with less-or-equal, so with a saved count of 3, levels 1 to 3 open and
			// level 4 does nothing. This method does not set sv_selectedlvl, which Update reads
			// when a dog is clicked.
			if(_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				Debug.Log("city selected and if succ");
				DogSelectionCam();
			}
		}
		else if(StaticVariables.sv_selectedTheme == "Village")
		{
			Debug.Log("vil selected="+PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked));
			if(_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{	
				Debug.Log("vill selected and if succ");
				DogSelectionCam();
			}
		}
	}
	/// <summary>
	/// Turns on all nine lock icons first, so icons hidden for the other theme do not carry over.
	/// Level 1 has no icon. If the theme is neither City nor Village, or only level 1 is open, every
	/// icon stays shown.
	/// </summary>
	public void levelLockDisplay()
	{
		Debug.Log("in levelLockDisplay");
		mgui_lock2.gameObject.SetActive(true);
		mgui_lock3.gameObject.SetActive(true);
		mgui_lock4.gameObject.SetActive(true);
		mgui_lock5.gameObject.SetActive(true);
		
		mgui_lock6.gameObject.SetActive(true);
		mgui_lock7.gameObject.SetActive(true);
		mgui_lock8.gameObject.SetActive(true);
		mgui_lock9.gameObject.SetActive(true);
		mgui_lock10.gameObject.SetActive(true);
		
		
		// The chain picks the first k from 2 upward with k ≥ the saved count, which is the count
		// itself for 2 to 10, and hides locks 2 to k. For example, a count of 4 fails at 2 and 3,
		// matches at 4, and hides locks 2, 3 and 4, which matches the levels that LevelLockCheck
		// lets through.
		if(StaticVariables.sv_selectedTheme == "City" && PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) > 1)
		{
			if(2 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				
				
			}
			else if(3 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				
				
			}
			else if(4 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				
			}
			else if(5 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
			}
			else if(6 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				
			}
			else if(7 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				
			}
			else if(8 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				
			}
			else if(9 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				
			}
			else if(10 >= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				mgui_lock10.gameObject.SetActive(false);
				
				
			}
		}
		else if(StaticVariables.sv_selectedTheme == "Village" && PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) > 1)
		{
			// Same rule as the City chain, using the Village count.
			if(2 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				
				
			}
			else if(3 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				
				
			}
			else if(4 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				
			}
			else if(5 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
			}
			else if(6 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				
			}
			else if(7 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				
			}
			else if(8 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				
			}
			else if(9 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				
			}
			else if(10 >= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				mgui_lock10.gameObject.SetActive(false);
				
				
			}
		}

	}
}
