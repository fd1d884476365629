/*
 * Drives one enemy animal each frame: within 100 units of the Player it casts three short rays to
 * find walls or the player's body, then attacks, chases, wanders or steers away from walls.
 * Animation, health and hurt flags live in EnemyAnimals, which this code reads and tells which
 * clip to play. Once that component sets mb_defeat the enemy flees, reports the defeat once and,
 * past 40 units, respawns in FreeRoam mode or is destroyed otherwise.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour {
	
	EnemyAnimals ms_enemyAnim;
	
	public GameObject _player;
	
	float _distFromPlayer;
	float _anglePlayer;
	
	public float _lookSpeed;
	public float _followSpeed;
	public float _walkSpeed;
	
	Vector3 _relativePosi;
	
	public bool mb_blink;
	public bool mb_gainExp;
	public bool mb_cat;
	public bool _walkFree;
	
	private bool mb_shaderChanged;
	private bool _defeatMe;
	private bool _rightObs, _leftObs, _frontObs;
	private bool _attackAble;
	private bool mb_deadAnim;
	private bool mb_attackPlayer;
	private bool mb_activeDog;
	
	private Vector3 _spawnPosition;
	private Vector3 _playerSide;
	private Quaternion rotation;
	
	public Transform _rayCastePosi;
	
	private IEnumerator coroutine;
	
	public SkinnedMeshRenderer mskin_person;
	public Shader mS_shader1;
	public Shader mS_Shader2;
	
	public bool mb_frontAtk;
	public bool mb_leftAtk;
	public bool mb_rightAtk;
	
	AudioSource maudio_atk;
	AudioSource maudio_run;
	
	void Start () 
	{
		maudio_atk = GameObject.FindGameObjectWithTag("AttackSoundEnemy").audio;
		maudio_run = GameObject.FindGameObjectWithTag("DeathSound").audio;
		
		mb_leftAtk = false;
		mb_frontAtk = false;
		mb_rightAtk = false;
		
		// Overrides any inspector value; at 60 fps a Slerp factor of deltaTime*6 closes about a
		// tenth of the remaining angle per frame.
		_lookSpeed = 6f;
		
		coroutine = ChangeWalkDirection(0);
		
		mb_attackPlayer = false;
		mb_deadAnim = false;
		
		_spawnPosition = transform.position;
		
		_defeatMe = false;
		
		_attackAble = false;
		
		#region Player Components
		_player = GameObject.FindGameObjectWithTag("Player");
		
		ms_enemyAnim = gameObject.GetComponent<EnemyAnimals>();
		
		mb_gainExp = false;
		
		StaticVariables.sv_playerAlpha = false;
		
		mb_shaderChanged = false;
		mskin_person = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		// The original shader is saved so a FreeRoam respawn can undo the transparent shader
		// swapped in by Defeat.
		mS_shader1 = mskin_person.material.shader;
		mS_Shader2 = Shader.Find("Transparent/Diffuse");
		
		#endregion
	}
	
	void Update () 
	{
		_rayCastePosi.position = transform.position + Vector3.up;
		_distFromPlayer = (_player.transform.position - transform.position).magnitude;
		
		// Within 100 units the enemy is simulated; beyond it the rigidbody turns kinematic and
		// both animation components are disabled until the player comes near again.
		if(_distFromPlayer <= 100f)
		{
			// mb_activeDog makes the wake-up run once per approach, not every frame; it is cleared
			// when the player leaves the range.
			if(!mb_activeDog)   
			{
				mb_activeDog = true;
				
				if(_walkFree)
				{
					EnemyWalkFree();
				}
				else
				{
					EnemyIdle();
				}
				
				gameObject.rigidbody.isKinematic = false;
				gameObject.GetComponent<EnemyAnimals>().enabled = true;
				gameObject.GetComponent<Animation>().enabled = true;
			}
			
			if(!ms_enemyAnim.mb_defeat && !StaticVariables.sv_playerDead)
			{
				
				_relativePosi = _player.transform.position - transform.position;
				rotation = Quaternion.LookRotation(_relativePosi);
				
				RaycastHit hit;
				// Each ray reaches 2 units from a point one unit above the pivot; a Wall sets the
				// matching obstacle flag for CheckCollision, and a player hit triggers an attack.
				if(Physics.Raycast(_rayCastePosi.position, transform.forward, out hit, 2f))
				{
					
					if(hit.transform.tag == "Wall")
					{
						mb_frontAtk = false;
						_frontObs = true;
					}
					else if(hit.transform.tag == "PlayerBody" || hit.transform.tag == "Player")
					{
						// Only the front ray also accepts the Player tag; the side rays accept
						// PlayerBody alone.
						mb_frontAtk = true;
						
						AnimationControl();
					}
					else
					{
						PlayerCheck();
						mb_frontAtk = false;
						_frontObs = false;
					}
				}
				else
				{
					PlayerCheck();
					mb_frontAtk = false;
				}
				
				if(Physics.Raycast(_rayCastePosi.position, -transform.right, out hit, 2f))   // left
				{
					if(hit.transform.tag == "Wall")
					{
						mb_leftAtk = false;
						_leftObs = true;
					}
					else if(hit.transform.tag == "PlayerBody")
					{
						mb_leftAtk = true;
						
						AnimationControl();
					}
					else
					{
						mb_leftAtk = false;
						_leftObs = false;
					}
				}
				else
				{
					mb_leftAtk = false;
					_leftObs = false;
				}
				
				if(Physics.Raycast(_rayCastePosi.position, transform.right, out hit, 2f))
				{
					if(hit.transform.tag == "Wall")
					{
						mb_rightAtk = false;
						_rightObs = true;
					}
					else if(hit.transform.tag == "PlayerBody")
					{
						mb_rightAtk = true;
						
						AnimationControl();
					}
					else
					{
						mb_rightAtk = false;
						_rightObs = false;
					}
				}
				else
				{
					mb_rightAtk = false;
					_rightObs = false;
				}
				CheckCollision();
			
			}
			else if(ms_enemyAnim.mb_defeat)
			{
				Defeat();
			}
			else if(StaticVariables.sv_playerDead && !mb_deadAnim)
			{
				AnimationControl();
			}
		}
		else
		{
			if(!rigidbody.isKinematic)
			{
				gameObject.rigidbody.isKinematic = true;
				gameObject.GetComponent<EnemyAnimals>().enabled = false;
				gameObject.GetComponent<Animation>().enabled = false;
				
				mb_activeDog = false;
			}
		}
	}
	
	/// <summary>
	/// Called when a ray touches the player, or once after the player dies. While the player is
	/// alive and sv_playerAlpha is false, it turns toward the player and, unless EnemyAnimals
	/// reports a hurt state, reports the attack, shows the health bar, starts the attack sound and
	/// plays Attack.
	/// </summary>
	void AnimationControl()
	{
		if(!StaticVariables.sv_playerDead && !StaticVariables.sv_playerAlpha)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			
			if(!ms_enemyAnim.mb_hurt)
			{
				_player.GetComponent<CharacterControllerScript>().BeingAttacked(gameObject);
				ms_enemyAnim.HealthBarDisplayBar();
				
				if(!maudio_atk.isPlaying)
				{
					maudio_atk.Play();
				}
				
				ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Attack);
			}
			
			
		}
		else if(StaticVariables.sv_playerDead)
		{
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
			
			mb_deadAnim = true;
		}
		
		_attackAble = true;
		
		_frontObs = false;
		
		CharacterControllerScript.Instance.b_attackMode = true;
	}
	
	/// <summary>
	/// Called every frame while EnemyAnimals.mb_defeat is set, so its steps repeat and the one-time
	/// parts are guarded by flags.
	/// </summary>
	void Defeat()
	{
		mb_attackPlayer = false;
		
		if(maudio_atk.isPlaying)
		{
			maudio_atk.Stop();
		}
		if(!maudio_run.isPlaying)
		{
			maudio_run.Play();
		}
		
		CharacterControllerScript.Instance.b_attackMode = false;
		
		if(mb_blink)
		{
			if(!mb_shaderChanged)
			{
				mskin_person.material.shader = Shader.Find("Transparent/Diffuse");
				mb_shaderChanged = true;
			}
			
			// Alpha goes from 0 to 1 and back every two seconds; a Lerp factor of deltaTime*10
			// closes about a sixth of the gap per frame at 60 fps.
			float alpha = Mathf.PingPong(Time.time, 1f);
			mskin_person.material.color = Color.Lerp(mskin_person.material.color, new Color(mskin_person.material.color.r, mskin_person.material.color.g, mskin_person.material.color.b, alpha), Time.deltaTime * 10f);
		}
		
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Running);
		
		// The vector points from the player to the enemy, so the enemy turns and runs away.
		_relativePosi = transform.position - _player.transform.position;
		rotation = Quaternion.LookRotation(_relativePosi);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
		
		transform.position = new Vector3(transform.position.x, 0f , transform.position.z);
		transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		
		// mb_gainExp makes the report fire once per defeat; FreeRoam reports to GamePlayManager,
		// other modes to GameLevelManager, with a dog or cat tag chosen by mb_cat.
		if(!mb_gainExp)
		{
			mb_gainExp = true;
			
			if(!mb_cat)
			{
				if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					print ("Dog FreeRoam");
					GamePlayManager.Instance.IncreaseLevelUpValue("DogDefeated");
				}
				else
				{
					print ("Dog Level");
					GameLevelManager.s_gameLevelManager.InGameManager("DogDefeated");
				}
			}
			else
			{
				if(StaticVariables.sv_selectedGameMode == "FreeRoam")
				{
					GamePlayManager.Instance.IncreaseLevelUpValue("CatDefeated");
				}
				else
				{
					GameLevelManager.s_gameLevelManager.InGameManager("CatDefeated");
				}
			}
		}
		
		// Uses the distance measured at the start of this Update; FreeRoam resets the enemy at its
		// spawn point, other modes remove it.
		if(_distFromPlayer >= 40f)
		{
			if(maudio_run.isPlaying)
			{
				maudio_run.Stop();
			}
			
			if(StaticVariables.sv_selectedGameMode == "FreeRoam")
			{
				mb_gainExp = false;
				transform.position = _spawnPosition;
				_defeatMe = false;
				
				mb_shaderChanged = false;
				mskin_person.material.shader = mS_shader1;
				
				ms_enemyAnim.mb_defeat = false;
				ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
				ms_enemyAnim.ResetHealth();
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Steers by the ray flags: with walls ahead and to one side it turns toward the open side, and
	/// with a wall only ahead it turns away from the player and walks on.
	/// </summary>
	void CheckCollision()
	{
		// Local x > 0 means the player is on the enemy's right. Either way the enemy turns to the
		// free side; both two-obstacle branches do nothing when x is exactly 0.
		if(_frontObs && _rightObs)  // obstracle on front & right
		{
			_playerSide = transform.InverseTransformPoint(_player.transform.position);
			
			if(_playerSide.x > 0)
			{
				LeftMove();
			}
			else if(_playerSide.x < 0)
			{
				LeftMove
				();
			}
		}
		
		else if(_frontObs && _leftObs)  // obstracle on front & left
		{
			_playerSide = transform.InverseTransformPoint(_player.transform.position);
			
			if(_playerSide.x > 0)
			{
				RightMove();
			}
			else if(_playerSide.x < 0)
			{
				RightMove();
			}
		}
		
		else if(_frontObs)  // obstracle in Front.
		{
			_relativePosi = transform.position - _player.transform.position;
			Quaternion rot = Quaternion.LookRotation(_relativePosi);
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * _lookSpeed);
			
			transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		}
	}
	
	void Move()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
	}
	
	/// <summary>
	/// LeftMove and RightMove each Slerp part way toward facing a quarter turn aside; repeated
	/// calls over frames complete the turn.
	/// </summary>
	void LeftMove()
	{
		Quaternion rot = Quaternion.LookRotation(-transform.right);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * _lookSpeed);
	}
	
	void RightMove()
	{
		Quaternion rot = Quaternion.LookRotation(transform.right);
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * _lookSpeed);
	}
	
	/// <summary>
	/// Chooses movement when no wall or player is directly ahead. Example: at 10 units the enemy
	/// stops wandering and runs at the player; at 25 units it walks at _walkSpeed if wandering,
	/// otherwise idles. At 3 units or less only the wander branch can act.
	/// </summary>
	void PlayerCheck()
	{
		_frontObs = false;
		
		if(_distFromPlayer <= 20f && _distFromPlayer > 3f && !StaticVariables.sv_playerAlpha)
		{
			mb_attackPlayer = true;
			
			StopCoroutine(coroutine);
			
			_walkFree = false;
			
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Running);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		}
		else if(_walkFree)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * _walkSpeed);
			
		}
		else if(_distFromPlayer > 20f && _walkFree == false)
		{
			ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
		}
	}
	
	#region Related to Idle
	public void EnemyIdle()
	{
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Idle);
	}
	#endregion
	
	#region Related to Walk FREE
	
	public void EnemyWalkFree()
	{
		ms_enemyAnim.ChangeAnimation(EnemyAnimals.eCHARACTERSTATE.Walking);
		
		// A chain left from an earlier wake-up is stopped, so only one turns the enemy.
		StopCoroutine(coroutine);
		coroutine = ChangeWalkDirection(1);
		StartCoroutine(coroutine);
	}
	
	/// <summary>
	/// Each run waits _wait seconds, adds a random 10 degree yaw left or right over 2 s, and
	/// schedules the next run after 1 s while the enemy wanders and the player lives; otherwise it
	/// stops both named rotations.
	/// </summary>
	IEnumerator ChangeWalkDirection(float _wait)
	{
		yield return new WaitForSeconds(_wait);
		
		if(Random.Range(0,2) == 1)
		{
			iTween.RotateAdd(gameObject, iTween.Hash("name","RotateRight","y", 10, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
		{
			iTween.RotateAdd(gameObject, iTween.Hash("name","RotateLeft","y", -10, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		}
		
		if(!StaticVariables.sv_playerDead && _walkFree)
		{
			coroutine = ChangeWalkDirection(1);
			StartCoroutine(coroutine);
		}
		else
		{
			iTween.StopByName("RotateRight");
			iTween.StopByName("RotateLeft");
		}
	}
	#endregion
	
}
