/*
 * Checks whether a collider entering this trigger is tagged Player; the match takes no action.
 */
using UnityEngine;

public class DogJumpTrig : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter (Collider _dogJump) 
	{
		if(_dogJump.gameObject.tag == "Player")
		{
		
		}
	}
}
