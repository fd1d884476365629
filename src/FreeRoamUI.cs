using UnityEngine;

public class FreeRoamUI : MonoBehaviour {

	public GameObject mg_timer;  // And play area Clock
	public GameObject mg_timerUI;
	
	// Use this for initialization
	void Start () 
	{
		// Timer and its UI start hidden in free roam.
		mg_timer.SetActive(false);
		mg_timerUI.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
