/*
 * Keeps a static reference to the enabled instance and pauses or resumes free-roam play by hiding
 * the play area, moving the pause UI and setting Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class FreeRoamManager : MonoBehaviour {
	
	public static FreeRoamManager s_freeRoamMgr;
	
	public GameObject mgo_playArea;
	public UIparent s_pauseUI;
	
	private void OnEnable()
	{
		if(s_freeRoamMgr == null)
		{
			s_freeRoamMgr = this;
		}
	}
	
	private void OnDisable()
	{
		if(s_freeRoamMgr != null)
		{
			s_freeRoamMgr = null;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void Pause()
	{
		// Time stops two seconds after pausing rather than at once.
		Invoke("TimeScaleStop", 2);
		
		mgo_playArea.SetActive(false);
		s_pauseUI.MoveInGUI();
	}
	
	public void Resume()
	{
		// Cancels a still-pending TimeScaleStop, so resuming within two seconds is not followed by
		// a freeze.
		CancelInvoke();
		
		TimeScaleStart();
		s_pauseUI.MoveOutGUI();
		
		StartCoroutine(PlayAreaShow(1));
	}
	
	public void TimeScaleStop()
	{
		Time.timeScale = 0;
	}
	
	public void TimeScaleStart()
	{
		Time.timeScale = 1f;
	}
	
	IEnumerator PlayAreaShow(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mgo_playArea.SetActive(true);
	}
	
}
