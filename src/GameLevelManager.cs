/*
 * Runs one timed mission level. Update counts down and fails the level when time runs out.
 * InGameManager counts the actions the player reports, and CheckMissionStatus schedules
 * LevelComplete once every target count is reached. Completion saves the next level as unlocked
 * for the selected theme, shows a star panel based on the time left and plays the win sound.
 * Failure, from the timer or from DeathOfPlayer, shows the fail panel, and both outcomes queue an
 * advert a second later. Pause and Resume hide and show the play area and stop and restart
 * Time.timeScale, while StaticVariables flags carry level state to other scripts.
 */
using UnityEngine;
using System.Collections;

public class GameLevelManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance enabled; any instance being disabled sets it back to null.
	/// </summary>
	public static GameLevelManager s_gameLevelManager;	
	public GameObject[] mgo_freeRoamUI;
	public int mi_pissLoc;
	public int mi_shitLoc;
	public int mi_dogAtk;
	public int mi_humanAtk; 
	public int mi_catAtk;
	/// <summary>
	/// Seconds left, counting down; the value set in the Inspector is the level's time limit,
	/// copied to mf_timeLimit in Start.
	/// </summary>
	public float mi_timer;
	public float mf_timeLimit;
	public int mi_curPiss;
	public int mi_curShit;
	public int mi_curDogAtk;
	public int mi_curHumanAtk;
	public int mi_curCatAtk;

	GUIText mtext_timer; 
	
	public UIparent s_levelWinUI;
	public UIparent s_noStarUI;
	public UIparent s_oneStarUI;
	public UIparent s_twoStarUI;
	public UIparent s_threeStarUI;
	public UIparent s_levelFailUI;
	public UIparent s_pauseUI;
	
	public GameObject mgo_playArea;
	public GameObject mgo_task;
	public static string _objective;

	public GUIText mtext_click;

	private string _levelName;

	void OnEnable() {
		mgo_task = GameObject.FindGameObjectWithTag("Task");
		mtext_timer = GameObject.FindGameObjectWithTag ("Timer").guiText;
		if(s_gameLevelManager == null)
		{
			s_gameLevelManager = this;
		}
	}

	void OnDisable() {
		if(s_gameLevelManager != null)
		{
			s_gameLevelManager = null;
		}
	}

	AudioSource maudio_win;
	AudioSource maudio_fail;
	// Use this for initialization
	void Start () {
		maudio_win = GameObject.FindGameObjectWithTag ("WinSound").audio;
		maudio_fail = GameObject.FindGameObjectWithTag ("FailSound").audio;

		StaticVariables.sv_gamePlayed = true;
		mf_timeLimit = 	mi_timer;
		StaticVariables.sv_levelComplete =  false;
		StaticVariables.sv_playerAlpha = false;
		for (int i = 0; i < mgo_freeRoamUI.Length; i++) {
			mgo_freeRoamUI [i].gameObject.SetActive (false);			
		}
		mi_curPiss = 0;
		mi_curShit = 0;
		mi_curDogAtk = 0;
		mi_curHumanAtk = 0;
		mi_curCatAtk = 0;
		
		// The level number is the scene name after a fixed-length prefix per theme, 10 characters
		// for City and 13 for Village; with any other theme sv_currentLevel keeps its earlier
		// value.
		_levelName = Application.loadedLevelName;
		if(StaticVariables.sv_selectedTheme == "City"){
			Debug.Log ("City_Theme");
			StaticVariables.sv_currentLevel = int.Parse(_levelName.Substring (10));
		} else if(StaticVariables.sv_selectedTheme == "Village"){
			Debug.Log ("Village_Theme");
			StaticVariables.sv_currentLevel = int.Parse(_levelName.Substring (13));
		}

		StaticVariables.sv_nextLevel = StaticVariables.sv_currentLevel + 1;

		print ("Current Level: " + StaticVariables.sv_currentLevel);
	}

	// Update is called once per frame
	void Update () {
		// The clock stops once LevelComplete has set the flag, but it still runs during the
		// two-second delay before LevelComplete runs.
		if (StaticVariables.sv_levelComplete == false) {
		mi_timer -= Time.deltaTime;
		if (mi_timer <= 0) {	
			// Leaving the Play state here makes the timeout fail the level once, even though
			// Update keeps running.
			if (GamePlayManager.Instance.mGameState == eGAME_STATE.Play) {
				GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
				
				levelFail();
			}
		} else {
			float _minutes = Mathf.Floor(mi_timer / 60.0f);
			// For example 125.4 seconds shows as "2:05", and 59.7 as "0:59".
			float _seconds = Mathf.Floor(mi_timer % 60.0f);
			mtext_timer.text = string.Format( "{0:0}:{1:00}", _minutes,_seconds);
		}
		}
	}

	/// <summary>
	/// Action names not listed here change no count, but the mission is still checked.
	/// </summary>
	public void InGameManager (string s_actionDone) {
		switch (s_actionDone) {
		case "Pissed":
			mi_curPiss ++;
			break;
		case "Shat":
			print("Shat");
			mi_curShit++;
			break;
		case "DogDefeated":
			mi_curDogAtk++;
			break;
		case "CatDefeated":
			mi_curCatAtk++;
			break;
		case "HumanFrightened":
			mi_curHumanAtk++;
			break;
		}
		CheckMissionStatus ();
	}

	public void CheckMissionStatus () {
		if(mi_pissLoc <= mi_curPiss && mi_shitLoc <= mi_curShit && mi_dogAtk <= mi_curDogAtk && mi_humanAtk <= mi_curHumanAtk && mi_catAtk <= mi_curCatAtk
		   && !StaticVariables.sv_levelComplete && !IsInvoking ("LevelComplete")){
			// The completion is scheduled once; actions after that change nothing.
			Invoke ("LevelComplete", 2f);
		}

		// Reaching the dog target sets sv_playerAlpha whatever the other counts are; with a dog
		// target of 0 the first reported action sets it.
		if (mi_curDogAtk >= mi_dogAtk) {
			StaticVariables.sv_playerAlpha = true; 
		}
	}
	public void LevelComplete() {
		s_pauseUI.MoveOutGUI ();
		StaticVariables.sv_levelComplete = true;	
		if (StaticVariables.sv_selectedTheme == "City") {
			// The saved unlock value is written only when the stored number is at most the next
			// level, so replaying an earlier level never lowers it.
			if (PlayerPrefs.GetInt (GameDataSave.pref_sCityUnlocked) <= StaticVariables.sv_nextLevel) {
				PlayerPrefs.SetInt (GameDataSave.pref_sCityUnlocked, StaticVariables.sv_nextLevel);
			}
		} else if (StaticVariables.sv_selectedTheme == "Village") {
			if (PlayerPrefs.GetInt (GameDataSave.pref_sVillageUnlocked) <= StaticVariables.sv_nextLevel) {
				PlayerPrefs.SetInt (GameDataSave.pref_sVillageUnlocked, StaticVariables.sv_nextLevel);
			}
		}
		maudio_win.Play ();
		mgo_playArea.SetActive(false);		
		s_levelWinUI.MoveInGUI ();
		// Stars come from the fraction of time left: with a 120 second limit, 30 or less gives
		// none, up to 40 gives one, up to 60 gives two; three needs more than half the limit.
		if (mi_timer <= mf_timeLimit / 4) {
			s_noStarUI.MoveInGUI ();
			print ("No Star");
		} else if (mi_timer > mf_timeLimit / 4 && mi_timer <= mf_timeLimit / 3) {
			s_oneStarUI.MoveInGUI ();
			print ("one star");
		} else if (mi_timer <= mf_timeLimit / 2) {
			s_twoStarUI.MoveInGUI ();
			print ("two Star");
		} else {
			s_threeStarUI.MoveInGUI ();
			print ("three star");
		}
		print ("LEVEL_COMPLETE");
		
		// The advert comes one second of scaled time after the win panel is shown.
		Invoke("showLevelCompleteAd",1f);
    }

    private void showLevelCompleteAd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("LC ad here");
    }

    private void showLevelFailAd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("LF ad here");
    }

   public void DeathOfPlayer() {
	  // Failure follows 1.5 seconds later by scaled time, so it does not arrive while
	  // Time.timeScale is 0.
	  Invoke ("levelFail", 1.5f);
	}


	public void levelFail() {
		maudio_fail.Play ();
		s_pauseUI.MoveOutGUI ();
		mgo_playArea.SetActive (false);
		s_levelFailUI.MoveInGUI ();
		print ("LEVEL_FAIL From __");
        Invoke("showLevelFailAd", 1f);
	}
	public void Pause() {
		print ("Pause");
		mgo_playArea.SetActive(false);
		// Time stops 1.5 seconds after the pause panel starts moving in; until then the world
		// keeps running behind the hidden play area.
		Invoke ("TimeScaleStop", 1.5f);
		s_pauseUI.MoveInGUI();
	}
	
	public void Resume () {
		print ("ResumeCalled");

			mgo_task.SetActive(false);
			// Cancels a pause that has not stopped time yet; a scheduled completion, failure or
			// advert still comes.
			CancelInvoke ("TimeScaleStop");

		// Time is restored before the coroutine starts, since its WaitForSeconds would not finish
		// at a time scale of 0.
		TimeScaleStart();
		s_pauseUI.MoveOutGUI();	
		StartCoroutine (PlayAreaShow (1f));
	}
	
	public void TimeScaleStop () {
		print ("taskShow");
		// Cancels a second pause still pending, and nothing else.
		CancelInvoke ("TimeScaleStop");
		// The task object shown here is hidden again by Resume.
		mgo_task.SetActive(true);
		Time.timeScale = 0f;
	}
	
	public void TimeScaleStart () {
		Time.timeScale = 1f;
	}

	IEnumerator PlayAreaShow (float _delay) {
		yield return new WaitForSeconds (_delay);
		mgo_playArea.SetActive(true);		
	}
}
