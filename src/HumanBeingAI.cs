/*
 * Drives a person who stands or patrols until the player's paw touches them, then flees. The first
 * frame of each fright reports "HumanFrightened" to GamePlayManager in FreeRoam mode, or to
 * GameLevelManager otherwise, and plays a scream and the fright animation. RunAway then moves the
 * person away from the player until they are more than 100 units off. At that point they are
 * returned to their spawn point in FreeRoam mode or destroyed otherwise. While not frightened,
 * WalkingHuman walks them back and forth between their start point and mt_endPoint.
 */
using UnityEngine;

public class HumanBeingAI : MonoBehaviour {

	public bool mb_attacked;
	public bool mb_walk;
	public bool mb_resetIdle;
	public bool mb_blink;

	bool mb_callAnim;
	bool mb_calledReset;
	bool mb_moveBack;
	GameObject mg_player;
	Vector3 mv_relativePosi;
	Quaternion mq_rotation;

	public float mf_lookSpeed;
	public float mf_RunSpeed;
	float _distFromPlayer;
	float _startDist;

	public SkinnedMeshRenderer mskin_person;
	public Shader mS_shader1, mS_Shader2;

	Vector3 mv_SpawnPosi;
	Vector3 mv_startPoint;
	CharacterAnimator ms_charAnim;

	public Transform mt_endPoint;

	AudioSource maudio_scream;
	// Use this for initialization
	void Start () {
		if (this.gameObject.tag == "CityZen") {
			maudio_scream = GameObject.FindGameObjectWithTag ("FemaleScream").audio;
		} else {
			maudio_scream = GameObject.FindGameObjectWithTag ("MaleScream").audio;
		}

		mskin_person = gameObject.GetComponentInChildren<SkinnedMeshRenderer> ();
		ms_charAnim = gameObject.GetComponent<CharacterAnimator> ();
		// The original shader is kept so it can be restored after a fright that switched to the
		// transparent one.
		mS_shader1 = mskin_person.material.shader;
		mS_Shader2 = Shader.Find ("Transparent/Diffuse");
		mb_attacked = false;
		mb_callAnim = false;
		mb_moveBack = false;
		mg_player = GameObject.FindGameObjectWithTag ("Player");
		mv_startPoint = transform.position;
		mv_SpawnPosi = this.transform.position;
		mb_walk = ms_charAnim.walk;
		if (mb_walk) {
			_startDist = Vector3.Distance (mv_startPoint, mt_endPoint.position);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (mb_attacked) {
			// mb_callAnim makes the report, scream and animation happen once per fright; RunAway
			// clears it when the person gets away.
			if (!mb_callAnim) {
				if (StaticVariables.sv_selectedGameMode == "FreeRoam") {
					GamePlayManager.Instance.IncreaseLevelUpValue ("HumanFrightened");
				} else {
					GameLevelManager.s_gameLevelManager.InGameManager ("HumanFrightened");
				}
				
				if (mb_blink) {
					mskin_person.material.shader = Shader.Find ("Transparent/Diffuse");
				
				}
				maudio_scream.Play ();
				mb_callAnim = true;
				ms_charAnim.HumanBeingAICall ();
			}
			
			RunAway ();
		}

		if (mb_walk && !mb_attacked) {
			WalkingHuman();
		}
	}

	public void Attacked() {
		mb_attacked = true;
	}

	void OnTriggerEnter(Collider _hitMe) {
		// The dog's paw frightens the person, as it hurts an enemy animal.
		if (_hitMe.gameObject.tag == "PlayerPaw") {
			Attacked();
		}
	}

	void RunAway() {
		_distFromPlayer = (mg_player.transform.position - this.transform.position).magnitude;
		mb_walk = false;
		// Beyond 100 units the fright ends and the else branch resets the person.
		if (_distFromPlayer <= 100) {
		rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ
			| RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		// This vector points from the player to the person, so looking along it faces directly
		// away from the player.
		mv_relativePosi = transform.position - mg_player.transform.position;
		mq_rotation = Quaternion.LookRotation (mv_relativePosi);
		transform.rotation = Quaternion.Slerp (transform.rotation, mq_rotation, Time.deltaTime * mf_lookSpeed);

		if (gameObject.name == "FemaleChar") {
			// The height is pinned per character: 2.5 for the object named FemaleChar and 0 for
			// all others.
			transform.position = new Vector3 (this.transform.position.x, 2.5f, this.transform.position.z);
		} else {
			transform.position = new Vector3 (this.transform.position.x, 0f, this.transform.position.z);
		}

		transform.Translate (Vector3.forward * Time.deltaTime * mf_RunSpeed);

		// PingPong swings alpha between 0 and 1 each second, and the Lerp smooths the change into
		// a blink.
		float t = Mathf.PingPong (Time.time, 1.0f);
		if (mb_blink) {
			mskin_person.material.color = Color.Lerp (mskin_person.material.color, 
		                                          new Color (mskin_person.material.color.r, mskin_person.material.color.g,
		           mskin_person.material.color.b, t), Time.deltaTime * 10f);
		}
		} else {
			mb_callAnim = false;
			mb_attacked = false;
		// mb_calledReset guards the reset, and each branch below clears it again.
		if(!mb_calledReset) {
			mb_calledReset = true;
			mskin_person.material.shader = mS_shader1;
			if (StaticVariables.sv_selectedGameMode == "FreeRoam") {
				transform.position = mv_SpawnPosi;
			} else {
				Destroy (this.gameObject);
				}
			
			if (mb_resetIdle) {
				rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX
					| RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				
			mb_calledReset = false;
			ms_charAnim.ResetAnimatorIdle();
				} else {
				mb_calledReset = false;
			ms_charAnim.ResetAnimatorWalk();
				}
			}
		}
	}

	public void WalkingHuman() {
		if (Vector3.Distance (transform.position, mt_endPoint.position) > 2f && !mb_moveBack) {
			Vector3 newPointer = mt_endPoint.position;
			newPointer.y = transform.position.y;
			transform.LookAt (newPointer);
			// Walking speed is 7 below the run speed, so a run speed of 10 walks at 3 units per
			// second.
			transform.Translate (Vector3.forward * Time.deltaTime * (mf_RunSpeed - 7));
		} else {
			// Within 2 units of the end the person turns and walks toward the start until their
			// distance from the end reaches the start distance, then heads out again.
			mb_moveBack = true;
			if (Vector3.Distance (transform.position, mt_endPoint.position) < _startDist) {
				Vector3 newPointer = mv_startPoint;
				newPointer.y = transform.position.y;
				transform.LookAt (newPointer);
				transform.Translate (Vector3.forward * Time.deltaTime * (mf_RunSpeed - 7));
			} else {
				mb_moveBack = false;		
			}
		}
	}
}
