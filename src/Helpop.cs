/*
 * Runs a level's opening with time stopped. Start hides the play area and objective; on the first
 * play the help popup fades over six seconds before Objective, and otherwise Objective runs at
 * once. Objective shows the objective, BeginGame holds it for three seconds, and Resume shows the
 * play area and restarts time.
 */
using UnityEngine;

public class Helpop : MonoBehaviour {

	public static Helpop ms_helpScript;
	public GameObject mg_HelpPop;
	public GameObject mg_objective;
	public GameObject mg_playArea;
	
	void OnEnable()
	{
		if(ms_helpScript == null)
		{
			ms_helpScript = this;
		}
	}

	void OnDisable()
	{
		if(ms_helpScript != null)
		{
			ms_helpScript = null;
		}
	}

	void Start()
	{
		mg_playArea = GameObject.FindGameObjectWithTag ("PlayArea");
		mg_playArea.SetActive(false);
		mg_objective.gameObject.SetActive (false);

		if (StaticVariables.sv_gamePlayed)
		{
			mg_HelpPop.SetActive(false);
			this.Objective ();
			Time.timeScale = 0f;
		} else {
			// The tweens ignore time scale, so they still run after timeScale is set to 0 below.
			iTween.FadeTo(mg_HelpPop.gameObject, iTween.Hash("a", 0.5, "time", 6, "delay", 0, "OnComplete", "Objective", 
																"OnCompleteTarget", this.gameObject,"IgnoreTimeScale",true));
			Time.timeScale = 0f;
			StaticVariables.sv_gamePlayed = true;
		}
	}

	void Update() {
	}
	public void Objective() {
		mg_HelpPop.SetActive(false);
		mg_objective.gameObject.SetActive (true);		
		iTween.FadeTo(mg_objective.gameObject, iTween.Hash("a", 1, "time", 0, "delay", 0, "OnComplete", "BeginGame", "OnCompleteTarget", this.gameObject,"IgnoreTimeScale",true));
	}
	public void BeginGame() {
		iTween.FadeTo(mg_objective.gameObject, iTween.Hash("a", 1, "time", 3, "delay", 0, "OnComplete", "Resume", "OnCompleteTarget", this.gameObject,"IgnoreTimeScale",true));
	}

	public void Resume() {
		mg_objective.SetActive (false);
		mg_playArea.SetActive (true);
		Time.timeScale = 1;
	}

	public void CloseHelp() {
		// Stops every running tween, not just this popup's, then jumps to the objective.
		iTween.Stop ();
		this.Objective ();
	}
}
