/*
 * Keeps the player's free-roam progress. Awake loads saved experience and the level-up target from
 * PlayerPrefs, seeding them on first run, and publishes Instance. Start copies the saved level to
 * the character and, in FreeRoam mode, hides the two timer displays. While the state is Play,
 * Update writes the character's four stats to their texts each frame. IncreaseLevelUpValue adds
 * experience for each reported action, levels the character up when the target is passed, doubles
 * the target and saves everything, and ChangeProgressBar turns the result into a percentage.
 */
using UnityEngine;

/// <summary>
/// This is the manager object of the game scene. 
/// Game logic entry point is here
/// </summary>
public class GamePlayManager : MonoBehaviour {
	
	public static GamePlayManager Instance;


	/// <summary>
	/// GameLevelManager's timeout fails the level only while this is Play, and then moves it to
	/// GameOver.
	/// </summary>
	public eGAME_STATE mGameState;
	public float mf_levelExp;
	public GUIText mtext_levelDisp;
	public GameObject mg_LevelUP;
	public GameObject mg_player;

	[SerializeField]
	private GameObject mg_HealthText;
	[SerializeField]
	private GameObject mg_HungryText;
	[SerializeField]
	private GameObject mg_ThirstyText;
	[SerializeField]
	private GameObject mg_EnergyText;
	[HideInInspector]
	public GameObject mg_EatingButton;
	[HideInInspector]
	public GameObject mg_DrinkingWater;
	public GameObject[] mg_timerDisplay;

	// Character Properties Remembrance
	//FOR PROGRESS BAR
	public int mi_LevelUpValue;
	private int mi_LevelTargetValue;

	[SerializeField]
	private GameObject mg_LevelUpScoreText;

	void Awake() {
		// First-run defaults: character level 1, level-up target 100, experience 0.
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentDogLevel)) {
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentDogLevel,1);
		}
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentLevelUpTargetValue)) {
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelUpTargetValue,100);
		}
		if (!PlayerPrefs.HasKey (GameDataSave.pref_sCurrentLevelValue)) {
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelValue,0);
		}

		mi_LevelUpValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelValue);
		mi_LevelTargetValue = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentLevelUpTargetValue);

			mg_EatingButton = GameObject.Find("Btn_Eating");
			mg_DrinkingWater = GameObject.Find("Btn_Drink");

		// Instance is set in Awake so the Start methods of other scripts in the scene can already
		// use it.
		Instance = this;
	}
	
	private void Start() {

		// Needs CharacterControllerScript.Instance to be set before this Start runs.
		CharacterControllerScript.Instance.mi_CharacterLevel = PlayerPrefs.GetInt (GameDataSave.pref_sCurrentDogLevel);
		if (StaticVariables.sv_selectedGameMode == "FreeRoam") {
			mg_timerDisplay [0].SetActive (false);
			mg_timerDisplay [1].SetActive (false);
			mtext_levelDisp.text = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel).ToString();
		}

		mg_player = GameObject.FindGameObjectWithTag ("Player");
		UpdateCharacterPropertiesDisplay();
	}
	
	private void Update() {
		if (mGameState == eGAME_STATE.Play) {		
			UpdateCharacterPropertiesDisplay();
		}
	}
	void UpdateCharacterPropertiesDisplay() {
		// Each stat shows as a whole number; a text left unassigned is skipped.
		CharacterControllerScript _player = CharacterControllerScript.Instance;
		if (mg_HealthText) {
			mg_HealthText.guiText.text = ((int)_player.mf_HealthAvaliable).ToString();
		}
		if (mg_HungryText) {
			mg_HungryText.guiText.text = ((int)_player.mf_HungryAvaliable).ToString();
		}
		if (mg_ThirstyText) {
			mg_ThirstyText.guiText.text = ((int)_player.mf_ThirstyAvaliable).ToString();
		}
		if (mg_EnergyText) {
			mg_EnergyText.guiText.text = ((int)_player.mf_EnergyAvaliable).ToString();
		}
	}


	// ****************************** INCREASE LEVEL UP VALUES METHODS ******************************

	//This method will called to increase the targeed level up bar
	public void IncreaseLevelUpValue(string s_actionDone) {
		// Unknown action names add nothing, but the value is still saved and the display
		// refreshed.
		int i_incVal=0;
		switch (s_actionDone) {
		case "Pissed":
			i_incVal = 150;
			break;
		case "Shat":
			i_incVal = 200;
			break;
		case "DogDefeated":
			i_incVal = 300;
				Debug.Log ("DogDefeated");
			break;
		case "CatDefeated":
			i_incVal = 250;
			break;
		case "HumanFrightened":
			i_incVal = 350;
			break;
		case "Ate":
			i_incVal = 100;
			break;
		case "Drank":
			i_incVal = 100;
			break;
		}

		// Experience is saved here, and again after a level-up has carried the excess over.
		mi_LevelUpValue += i_incVal;
		PlayerPrefs.SetInt(GameDataSave.pref_sCurrentLevelValue, mi_LevelUpValue);
		// Only strictly more than the target levels up, so 100 of 100 does not. Example: exp 0 and
		// target 100, then "Shat" adds 200; since 200 > 100, exp becomes 100, the level rises by
		// one and the target doubles to 200.
		if (mi_LevelUpValue > mi_LevelTargetValue) {
			// The level-up effect is spawned at the player and parented to them so it follows
			// their movement.
			GameObject _levelUp = Instantiate(mg_LevelUP, mg_player.transform.position, Quaternion.identity) as GameObject;
			_levelUp.transform.parent = mg_player.transform;
			// At most one level-up happens per call: from 0 of 100, "HumanFrightened" gives 350,
			// which leaves 250 of 200 until the next action.
			mi_LevelUpValue = mi_LevelUpValue - mi_LevelTargetValue;
			if (mi_LevelTargetValue < 0) {
				mi_LevelUpValue = 0;
			}
			CharacterControllerScript.Instance.mi_CharacterLevel++;
			// Runs after the level is raised, so it sees the new level.
			CharacterControllerScript.Instance.SetAnimalPropertiesOnStart();
			mi_LevelTargetValue *= 2;
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelValue, mi_LevelUpValue);
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentLevelUpTargetValue, mi_LevelTargetValue);
			PlayerPrefs.SetInt (GameDataSave.pref_sCurrentDogLevel, CharacterControllerScript.Instance.mi_CharacterLevel);
			mtext_levelDisp.text = PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel).ToString();
			ChangeProgressBar ();
		}
		ChangeProgressBar ();
		if (mg_LevelUpScoreText) {
			mg_LevelUpScoreText.guiText.text = mi_LevelUpValue.ToString() + "/" + mi_LevelTargetValue.ToString();
		}
	}

	public void ChangeProgressBar() {
		if (StaticVariables.sv_selectedGameMode == "FreeRoam") {
			
			print ("EXP bar entered");
			print ("Level Now: " + CharacterControllerScript.Instance.mi_CharacterLevel);
			
			mtext_levelDisp.text = CharacterControllerScript.Instance.mi_CharacterLevel.ToString();
			// Percentage of the way to the target, so 100 of 200 gives 50; it is only updated in
			// FreeRoam mode.
			mf_levelExp = ((float)mi_LevelUpValue / mi_LevelTargetValue) * 100;
		}
	}
}
