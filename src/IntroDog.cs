/*
 * Plays the dog's side of the intro and is reached through the static _dogControl. The first visit
 * is a timed chain: GetUp waits 0.5 s for the get-up clip, then 1 s more to walk along
 * "DogWalkPath". On arrival MenuTitleAction jumps along "DogJumpPath" and spins the mode objects.
 * Attack then barks and shakes the title, and Alert, 2 s later, slides in the main menu and
 * growls. On later visits Start puts the dog at mt_dogFinalPosi and goes straight to Alert. Update
 * turns the dog toward mt_lookAt while _walkNow is set, and otherwise toward mt_menuTitle while
 * _lookNow is set.
 */
using UnityEngine;
using System.Collections;

public class IntroDog : MonoBehaviour {
	
	public static IntroDog _dogControl;
	//Mode animation
	public GameObject mg_freeRoam;
	public GameObject mg_challenges;
	public GameObject mg_title;
	public GameObject mg_wood;
	public GameObject mg_titleD;
	public GameObject mg_titleO;
	public GameObject mg_titleG;
	public Transform mt_lookAt;
	public Transform mt_menuTitle;
	public Transform mt_dogFinalPosi;
	public AnimationClip anim_lyDown;
	public AnimationClip anim_getUp;
	public AnimationClip anim_Walk;
	public AnimationClip anim_jump;
	public AnimationClip anim_Alert;
	public AnimationClip anim_attack;
	public Animation _dogAnim;
	public bool _lookNow;
	public bool _walkNow;
	public float mf_lookSpeed;
	public float mt_walkSpeed;
	public float mf_called;
	public UIparent s_mainMenuUI;
	
	public AudioSource maudio_barkIntro;
	public AudioSource maudio_growl;
	
	// Use this for initialization
	void Start () {
		mf_called = 0;
		_walkNow = false;
		_lookNow = false;
		// IntroCamera calls GetUp through this handle only after its 4 s path, by which time Start
		// has run.
		_dogControl = this;
		_dogAnim = gameObject.GetComponent<Animation>();

		//When this is not the first time viewing intro just show the dog like on last view 
		if(StaticVariables.mb_introSeen){

			transform.rotation = mt_dogFinalPosi.rotation;
			transform.position = mt_dogFinalPosi.position;
			
			StartCoroutine(Alert(0f));
			
			// Time 0 applies the end rotation at once, so a later visit shows the mode objects
			// already settled.
			iTween.RotateTo(mg_freeRoam.gameObject, iTween.Hash("y", 0, "time",0,"delay",0,"islocal",true));
			iTween.RotateTo(mg_challenges.gameObject, iTween.Hash("y", 0, "time",0,"delay",0,"islocal",true));
			iTween.RotateTo(mg_wood.gameObject, iTween.Hash("y", 0, "time",0,"delay",0,"islocal",true));	
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(_walkNow){
			Vector3 dogDir = mt_lookAt.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(dogDir);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * mf_lookSpeed);
		}
		else if(_lookNow){
			Vector3 dogDir = mt_menuTitle.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(dogDir);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * mf_lookSpeed);
		}
		
		
	}
	
	public void GetUp(){
		// The float argument picks the coroutine overload of GetUp.
		StartCoroutine(GetUp(0.5f));
	}
	
	public void WalkNow(){
		// Given as speed, not time, so how long the walk takes depends on the path's length.
		// MenuTitleAction fires on arrival.
		iTween.MoveTo(gameObject, iTween.Hash("name","DogWalkPath", "path", iTweenPath.GetPath("DogWalkPath"), "speed", 5 , "easetype", iTween.EaseType.easeOutSine, "OnComplete", "MenuTitleAction", "OnCompleteTarget", gameObject));
		
	}
	
	public void MenuTitleAction(){
		//jump animation
		_dogAnim.animation.CrossFade(anim_jump.name);
		_walkNow = false;
		// Hands turning over from the walk target to the title. _walkNow has to be cleared,
		// because Update checks it first.
		_lookNow = true;
		iTween.MoveTo(gameObject, iTween.Hash("name","DogJumpPath", "path", iTweenPath.GetPath("DogJumpPath"), "speed", 10 , "easetype", iTween.EaseType.easeOutSine, "OnComplete", "Attack", "OnCompleteTarget", gameObject));
		// Runs beside the jump, starting the mode objects' turn 0.5 s after the jump begins.
		StartCoroutine(GameMode(0.5f));
	}
	
	public void Attack(){
		maudio_barkIntro.Play();
		// The whole title shakes with amplitude 0.5 and each letter with 2.5, all on local z for 3
		// s.
		iTween.ShakeRotation(mg_title.gameObject, iTween.Hash("z", 0.5f, "time",3 ,"delay",0, "easetype", iTween.EaseType.linear, "islocal", true));		
		iTween.ShakeRotation(mg_titleD.gameObject, iTween.Hash("z", 2.5f, "time",3 ,"delay",0, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.ShakeRotation(mg_titleO.gameObject, iTween.Hash("z", 2.5f, "time",3 ,"delay",0, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.ShakeRotation(mg_titleG.gameObject, iTween.Hash("z", 2.5f, "time",3 ,"delay",0, "easetype", iTween.EaseType.linear, "islocal", true));
		
		
		
		_dogAnim.animation.CrossFade(anim_attack.name);
		// The 2 s wait lets the attack clip play before the alert pose and the menu.
		StartCoroutine(Alert(2f));
	}
	
	IEnumerator GameMode(float _delay){
		yield return new WaitForSeconds(_delay);
		iTween.RotateTo(mg_freeRoam.gameObject, iTween.Hash("y", 1440, "time",1,"delay",0,"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		iTween.RotateTo(mg_challenges.gameObject, iTween.Hash("y", 1440, "time",1,"delay",0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		iTween.RotateTo(mg_wood.gameObject, iTween.Hash("y", 1440, "time",1,"delay",0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		
		
		
	}
	
	public void GameModetilt(){
	}
	
	IEnumerator Alert(float _delay){
		// Puts back the normal walk rate that GetUpAndLook raised, before the delay.
		animation[anim_Walk.name].speed = 1;
		yield return new WaitForSeconds(_delay);
		// This is the only place the main menu is brought in, on both first and later visits.
		s_mainMenuUI.MoveInGUI();
		
		//alert animation
		_dogAnim.animation.CrossFade(anim_Alert.name);
		maudio_growl.Play();
	}
	
	IEnumerator GetUp(float _look){
		yield return new WaitForSeconds(_look);
		
		_dogAnim.animation.CrossFade(anim_getUp.name);
		StartCoroutine(GetUpAndLook(1));
	}
	
	IEnumerator GetUpAndLook(float _look){
		yield return new WaitForSeconds(_look);
		// Turns on the steering toward mt_lookAt in Update for as long as the walk lasts.
		_walkNow = true;
		WalkNow();
		// The rate is set before the crossfade and stays at 1.5 until Alert resets it.
		animation[anim_Walk.name].speed = 1.5f;
		_dogAnim.animation.CrossFade(anim_Walk.name);
	}
	
	IEnumerator JumpTo(float _jump){
		_lookNow = true;
		
		yield return new WaitForSeconds(_jump);
		
		
		
	}
	
	
	
	
	
}
