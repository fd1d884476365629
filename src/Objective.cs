/*
 * Pauses the game and hides the play area while the level objective is shown. It resumes through
 * the level manager either when a fade lasting _readTime seconds completes or when CloseTask is
 * called first.
 */
using UnityEngine;

public class Objective : MonoBehaviour {

	public static Objective ms_taskScript;
	
	public GameObject mg_playArea;
	public int _readTime;
	
	void OnEnable()
	{
		if(ms_taskScript == null)
		{
			ms_taskScript = this;
		}
	}
	
	void OnDisable()
	{
		if(ms_taskScript)
		{
			ms_taskScript = null;
		}		
	}
	void Awake(){
		// The play area is looked up in Awake, before Start hides it; a tag search does not find
		// inactive objects.
		mg_playArea = GameObject.FindGameObjectWithTag("PlayArea");
	}
	// Use this for initialization
	void Start () {
		Invoke("PlayAreaOff", 0);
		// IgnoreTimeScale lets the fade keep running even though PlayAreaOff sets timeScale to 0.
		iTween.FadeTo(gameObject, iTween.Hash("a", 1, 
												"time", _readTime, 
												"delay",0, 
												"OnComplete", "Task", 
												"OnCompleteTarget", gameObject,
												"IgnoreTimeScale" , true
												)
						);
	}
	
	public void Task()
	{
		print("Task called to Resume");
		GameLevelManager.s_gameLevelManager.Resume();
	}
	
	public void PlayAreaOff()
	{
		Time.timeScale= 0f;
		mg_playArea.SetActive(false);
	}
	
	public void CloseTask()
	{    print("TaskResume");
	// Only this object's fade is stopped; other tweens in the scene run on.
	if(iTween.Count(gameObject) > 0)
		{iTween.Stop(gameObject);}
		// Stopping the tween first keeps its OnComplete from calling Resume a second time.
		GameLevelManager.s_gameLevelManager.Resume();
	}
	
}
