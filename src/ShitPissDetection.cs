using UnityEngine;
/// <summary>
/// Tracks whether the dog is inside a poop or pee trigger. A check then moves that trigger to a
/// random spot and reports it.
/// </summary>
public class ShitPissDetection : MonoBehaviour {
	
	//Single object will recieve the Message
	public GameObject _messPoint;
	GameObject _shitPoint;
	GameObject _pissPoint;
	
	public bool mb_shitTrig;
	public bool mb_pissTrig;
	
	public Transform mt_pissLocArea;
	public Transform mt_shitLocArea;
	Transform[] mt_pissChild;
	Transform[] mt_shitChild;
	
	// Use this for initialization
	void Start () {
		mt_pissLocArea = GameObject.FindGameObjectWithTag("PissLocArea").transform;
		mt_shitLocArea = GameObject.FindGameObjectWithTag("ShitLocArea").transform;
		// There is room for five spots, so a tagged area with more than five children throws
		// IndexOutOfRangeException here.
		mt_pissChild = new Transform[5];
		mt_shitChild = new Transform[5];
		mb_shitTrig = false;
		mb_pissTrig = false;        
		
		int i = 0;
		foreach(Transform child in mt_pissLocArea)
		{
			mt_pissChild[i] = child;
			i++;
		}
		
		i=0;
		foreach(Transform child in mt_shitLocArea)
		{
			mt_shitChild[i] = child;
			i++;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider _messUp)
	{
		
		if(_messUp.gameObject.tag == "ShittingTrig") 
		{			   
			// _messPoint is whichever trigger was entered last; each check moves its own.
			_messPoint = _messUp.gameObject;
			_shitPoint = _messUp.gameObject;
			mb_shitTrig = true;		
		}
		else if(_messUp.gameObject.tag == "PissingTrig")
		{
			_messPoint = _messUp.gameObject;
			_pissPoint = _messUp.gameObject;
			mb_pissTrig = true;
		}
	}	
	
	/// <summary>
	/// The flag is set again while the dog stays inside, in case an exit from another trigger of
	/// the same tag cleared it.
	/// </summary>
	void OnTriggerStay(Collider _messUp)	
	{
		if(_messUp.gameObject.tag == "ShittingTrig") 
		{			   				
			mb_shitTrig = true;
		}
		else if(_messUp.gameObject.tag == "PissingTrig")
		{			
			mb_pissTrig = true;
		}
	}
	
	
	void OnTriggerExit(Collider _messUp)
	{
		if(_messUp.gameObject.tag == "ShittingTrig") 
		{			   				
			mb_shitTrig = false;		
		}
		else if(_messUp.gameObject.tag == "PissingTrig")
		{			
			mb_pissTrig = false;
		}
	}
	
	/// <summary>
	/// Moves the poop spot to a random location and reports it
	/// </summary>
	public void ShitCheck()
	{
		if(mb_shitTrig)
		{
			// The int overload of Random.Range excludes its upper bound, so this picks one of the
			// five children.
			_shitPoint.transform.position = mt_shitChild[Random.Range(0,5)].position;
			print("Just Shat");
			
			// FreeRoam reports to GamePlayManager, and every other mode reports to the level
			// manager.
			if(StaticVariables.sv_selectedGameMode == "FreeRoam")
			{
				GamePlayManager.Instance.IncreaseLevelUpValue("Shat");
			}
			else
			{
				GameLevelManager.s_gameLevelManager.InGameManager("Shat");
			}
		}
	}
	
	/// <summary>
	/// Moves the piss spot to a random location and reports it
	/// </summary>	
	public void PissCheck()
	{
		if(mb_pissTrig)
		{
			_pissPoint.transform.position = mt_pissChild[Random.Range(0,5)].position;
			print("Just Pissed");
			
			if(StaticVariables.sv_selectedGameMode == "FreeRoam")
			{
				GamePlayManager.Instance.IncreaseLevelUpValue("Pissed");
			}
			else
			{
				GameLevelManager.s_gameLevelManager.InGameManager("Pissed");
			}
		
		}
	}
}
