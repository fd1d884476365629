/*
 * Runs the menu camera. On the first visit (StaticVariables.mb_introSeen false) it flies along the
 * "CamToDog" path, then tells IntroDog to get up. It then follows "CamToTitle" while turning
 * toward the dog, and ends on a fixed heading. On later visits it jumps straight to mt_camPosi3.
 * Each frame a left click casts a ray from the mouse, and hitting a FreeRoam or Challenges object
 * stores the mode in StaticVariables and loads "LoadScene". MenuPage, Settings and StorePage swap
 * UIparent panels and tween the camera to fixed spots.
 */
using UnityEngine;
using System.Collections;

public class IntroCamera : MonoBehaviour {
	public Transform mt_camPosi1;
	public Transform mt_camPosi2;
	public Transform mt_camPosi3;
	public Transform mt_dog;
	public float mf_lookSpeed;
	private bool mb_moveToTitle;
	public GameObject _setDog;
	//For Settings Page 
	public UIparent s_settingsUI;
	//Store
	public UIparent s_storeUI;
	//Main Menu
	public UIparent s_mainMenuUI;
	public ParticleEmitter mp_pissEffect;
	
	public static IntroCamera s_menuControl;
	private Vector3 mv_cameraMenuPosi;
	public AnimationClip anim_idle;
	public AnimationClip anim_piss;
	public AudioSource maudio_dogPiss;
	private IEnumerator m_coroutine;
	
	
	void OnEnable(){
		
		// The first instance enabled becomes the shared handle that other scripts can reach.
		if(s_menuControl == null){
			s_menuControl = this;
		}
		
	}
	void OnDisable(){
		if(s_menuControl != null){
			s_menuControl = null;
		}
	}
	
	void Start () {
		m_coroutine = PissDelay(0);
		// WaitForSeconds runs on scaled time, so a zero time scale left by another scene would
		// stall every coroutine here.
		Time.timeScale = 1;
		mb_moveToTitle = false;
		// The scene needs an object tagged Player, or reading .transform throws.
		mt_dog = GameObject.FindGameObjectWithTag("Player").transform;
		
		if(!StaticVariables.mb_introSeen){
		
			// iTween sends FirstCameraLook to this object when the 4 s path ends, which starts the
			// dog's part of the intro.
			iTween.MoveTo(gameObject, iTween.Hash("name","CamToDog", "path", iTweenPath.GetPath("CamToDog"), "time", 4, "easetype", iTween.EaseType.easeOutSine, "OnComplete", "FirstCameraLook", "OnCompleteTarget", gameObject));
			// Starts 1 s in and lasts 2 s, so the turn ends at 3 s, before the 4 s path does.
			iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", -90.241, "z",6.103516e-05, "time",2,"delay",1 ,"easetype", iTween.EaseType.linear));
			StaticVariables.mb_introSeen = true;
		}
		else{
			SkipIntro();
		}
		
	}
	
	
	
	void Update() {
		
		if(mb_moveToTitle){
			Vector3 dogDir = mt_dog.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(dogDir);
			// Slerp covers only a fraction of the remaining angle each frame. With mf_lookSpeed 2
			// at 60 fps that is about 3.3%, so the camera eases toward the dog and never snaps.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * mf_lookSpeed);
		}
		
		// camera is this object's Camera component, so the script must sit on a camera.
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit)){
				//If the user hit freeRoam
				if(hit.transform.tag == "FreeRoam"){
					print("FreeRoam Selected");
					StaticVariables.sv_selectedGameMode = "FreeRoam";
					StaticVariables.sv_LoadScene = "SelectionScene";
					Application.LoadLevel("LoadScene");
					
				}
				//User hit challenges
				else if(hit.transform.tag == "Challenges"){
					print("Challenges Selected");
					StaticVariables.sv_selectedGameMode = "Challenges";
					StaticVariables.sv_LoadScene = "SelectionScene";
					Application.LoadLevel("LoadScene");
					
				}
			}
		}
	}
	
	
	public void FirstCameraLook(){
		
		IntroDog._dogControl.GetUp();
		// Waits 1 s after the first path, then runs the title move.
		StartCoroutine(GoToTitle(1f));
	}
	
	IEnumerator TitleLookAt(float _delay){
		
		yield return new WaitForSeconds(_delay);
		mb_moveToTitle = false;
		// Runs 4 s into the 5.5 s title path, so the follow-the-dog turn stops and a 1 s turn to a
		// fixed heading takes over while the move finishes.
		iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 290, "z",0, "time",1,"delay",0 ,"easetype", iTween.EaseType.easeOutSine));
	}
	
	IEnumerator GoToTitle(float _delay){
		yield return new WaitForSeconds(_delay);
		mb_moveToTitle = true;
		iTween.MoveTo(gameObject, iTween.Hash("name","CamToTitle", "path", iTweenPath.GetPath("CamToTitle"), "time", 5.5, "easetype", iTween.EaseType.linear));
		StartCoroutine(TitleLookAt(4f));
		
	}
	
	public void MenuPage(){
		s_storeUI.MoveOutGUI();
		s_mainMenuUI.MoveInGUI();
		s_settingsUI.MoveOutGUI();
		iTween.MoveTo( gameObject,iTween.Hash("x", -277, "y", 2,"z",  161.7, "easetype", iTween.EaseType.linear, "delay", 0, "time", 1));
	}
	
	public void Settings(){
		Debug.Log("In settings Page");
		
		s_mainMenuUI.MoveOutGUI();
		s_settingsUI.MoveInGUI();
		// On arrival, SettingsDogPiss waits another 2 s. The dog effect therefore starts 3 s after
		// Settings is called and lasts 3.5 s.
		iTween.MoveTo( gameObject,iTween.Hash("x", -278.3842, "y", 2.677137,"z",  186.7328, "easetype", iTween.EaseType.linear, "delay", 0, "time", 1 , "OnComplete", "SettingsDogPiss", "OnCompleteTarget", gameObject));
	
	}
	
	public void StorePage(){
		Debug.Log("In store Page");
		s_mainMenuUI.MoveOutGUI();
		s_settingsUI.MoveOutGUI();
		s_storeUI.MoveInGUI();
		iTween.MoveTo( gameObject,iTween.Hash("x", -278.9012, "y", 2.912734, "z", 140.5893, "easetype",iTween.EaseType.linear, "delay", 0, "time", 1));
	}
	
	void SettingsDogPiss(){
		StartCoroutine(PissDelay(2f));
	}
	
	
	public void SkipIntro(){
		// Copies the pose from mt_camPosi3 at once, with no tween.
		transform.position = mt_camPosi3.position;
		transform.rotation = mt_camPosi3.rotation;
	}
	
	
	IEnumerator PissDelay(float _piss){
		yield return new WaitForSeconds(_piss);
		
		// Uses the legacy Animation component on _setDog, which must hold clips named like
		// anim_piss and anim_idle.
		_setDog.animation.CrossFade(anim_piss.name);
		mp_pissEffect.emit = true;
		print("Pissing Settings");
		maudio_dogPiss.Play();
		
		StartCoroutine(SettingsStopDogPiss(3.5f));
		
	}
	
	IEnumerator SettingsStopDogPiss(float _stopPiss){
		yield return new WaitForSeconds(_stopPiss);
		_setDog.animation.CrossFade(anim_idle.name);
		mp_pissEffect.emit = false;
		StopCoroutine(m_coroutine);
	}
	
	
}
