/*
 * Reacts to triggers on this object: an EnemyPaw hit flashes the tagged attack overlay and tells
 * the Player object to lose health, and a DustBin hit is pushed along this object's facing.
 */
using UnityEngine;

public class DetectingAttack : MonoBehaviour {

	public GameObject _dogParent;
	
	GameObject mg_eatGUI;
	GUITexture mgui_attack;
	
	private void OnEnable()
	{
		
	}
	
	void Start () {
		_dogParent = GameObject.FindGameObjectWithTag("Player");
		
		mg_eatGUI = GameObject.FindGameObjectWithTag("EatGUI");
		mgui_attack = GameObject.FindGameObjectWithTag("AttackEffect").guiTexture;
		// Zero time and delay make the overlay transparent at once, so it stays hidden until the
		// first hit.
		iTween.FadeTo(mgui_attack.gameObject, iTween.Hash("a",0,"time",0,"delay",0));
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider _playerHurt)
	{
		if(_playerHurt.gameObject.tag == "EnemyPaw")
		{
			print ("Player Getting hurt");
			
			// Fades to half alpha over 0.25 s, then BloodEffect fades it back out over 0.5 s.
			iTween.FadeTo(mgui_attack.gameObject, iTween.Hash("a",0.5,"time",0.25f,"delay",0,"easetype", iTween.EaseType.linear, "OnComplete", "BloodEffect", "OnCompleteTarget", gameObject));
			
			_dogParent.SendMessage("PlayerHealthDecrease");
		}
		else if(_playerHurt.gameObject.tag == "DustBin")
		{
			_playerHurt.gameObject.rigidbody.AddForce(gameObject.transform.forward, ForceMode.Impulse);
		}
	}
	
	void OnTriggerExit(Collider _eatDone)
	{
	}
	
	public void BloodEffect()
	{
		iTween.FadeTo(mgui_attack.gameObject, iTween.Hash("a", 0, "time", 0.5f,"delay",0, "easetype", iTween.EaseType.linear ));
	}
}
