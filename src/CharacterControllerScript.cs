using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class CharacterControllerScript : Animals
{
	/// <summary>
	/// There is one player per scene. Stat changes go through this reference, which Awake sets.
	/// </summary>
	public static CharacterControllerScript Instance;
	public Animation m_Animation;
	//Animation Clips
	public AnimationClip IdleAnimation;
	public AnimationClip Walk_FrontAniamtion;
	public AnimationClip Walk_BackAniamtion;
	public AnimationClip RunAnimation;
	public AnimationClip JumpAniamtion;
	public AnimationClip DrinkAnimation;
	public AnimationClip EatAniamtion;
	public AnimationClip Death1Aniamtion;
	public AnimationClip Death2Aniamtion;
	public AnimationClip AttackAniamtion;
	public AnimationClip JumpAttackAnimation;
	public AnimationClip HowlingAnimation;
	public AnimationClip PissingAnimation;
	public AnimationClip ShittingAniamtion;
	public AnimationClip SmellingAnimation;
	public AnimationClip RestingAnimation;
	public AnimationClip GetUpAnimation;
	public AnimationClip BarkingAnimation;
	
	//AudioSources
	public AudioSource maudio_bark;
	public AudioSource maudio_poop;
	public AudioSource maudio_piss;
	public AudioSource maudio_attack;
	public AudioSource maudio_smell;
	public AudioSource maudio_drink;
	public AudioSource maudio_eat;
	public AudioSource maudio_death;
	
	//Animation Control
	private enum eCHARACTERSTATE
    {
        Idle,
        Walking_Front,
        Walking_Back,
        Running,
        Jumping,
        DrinkingWater,
        Eating,
        Death,
        Attack,
        Howling,
        Pissing,
        Smelling_Back,
        Smelling_Front,
        Digging,
        JumpAttack,
        Resting,
		GetUp,
		Shitting,
		Barking
    }

    /// <summary>
    /// This starts as Running and not Idle, so the Idle change in Awake is not skipped by the
    /// same-state check.
    /// </summary>
    private eCHARACTERSTATE mCharacterState = eCHARACTERSTATE.Running;
	
	float f_idleTime = 3f;
	
	private Vector3 mv_MoveDirection;
	private Vector3 mv_InAirVelocity;
	
	private bool mb_MovingBack;
	private bool mb_dontMove;
	private bool mb_IsMoving;
	
	private float mf_CharacterCurrentMoveSpeed;
	private float mf_InAirControlAcceleration;
	public float mf_RotationSpeed = 1f;
	public float mf_SpeedSmoothing = 1f;
	public bool mb_IsRuningEnable = true;
	public float f_speedOfAnimation = 1f;
	
	//New Feautures
	public bool b_resting;
	public bool b_attackMode;
	public ParticleEmitter mp_piss;
	public Color32 BtnColor_walk;
	public GUITexture Btn_enableRun;
	public GUITexture Btn_Smelling;
	public GUITexture btn_attack;
	public GUITexture btn_pissing;
	public GUITexture Btn_jumping;
	private ShitPissDetection ms_shitPissDetect;
	public GameObject mg_poopPrefab;
	public GameObject mg_buttHole;
	
	private CharacterController m_Controller;
	private CollisionFlags _CharacterCollisionFlag;
		
	//Eat and Drinking Water
	[HideInInspector]
	public float mf_eatingPercentage;
	private GameObject mg_DrinkWaterButton;
	private GameObject mg_EatingButton;
	private GameObject mg_eatingBar;
	float v,h;
	
	//Jump
	private bool isJumping;	
	private float mf_VerticalJumpSpeed;
	private bool b_CanJump;
	
	//Attack
	private bool b_CanAttack;
	private bool mb_IsAttacking;
		
	//Eating
	private bool b_CanEat;
	private bool mb_IsEating;
	
	private float f_EatTouchTimer;
	//Peeing
	private bool b_canPiss;
	private bool mb_IsPissing;
	
	//Shitting
	private bool b_canShit;
	private bool mb_IsShit;
	public bool b_canSmell;
	//Smelling
	private bool mb_IsSmell;
	
	//Barking
	private bool b_canBark;
	private bool mb_IsBark;

	
	//Howling
	private bool b_CanHowl;
	private bool mb_IsHowling;
	
	//Drinking water
	private bool b_CanDrink;
	private bool mb_IsDrinking;

	private GameObject g_food;
	private float f_EatTouchTargetTimer = 1f;
	private bool b_IsEatingFinished = true;
	//--------------------------------------------------
	void Awake()
	{
		Instance = this;
		m_Controller = GetComponent<CharacterController>();
		mv_MoveDirection = transform.TransformDirection(Vector3.forward);
		
		SetAnimalPropertiesOnStart();
		ChangeAnimation(eCHARACTERSTATE.Idle);
		
		// These are looked up by object name in Awake because Start reads Btn_enableRun.color.
		// Both objects must exist in the scene.
		Btn_Smelling = GameObject.Find("Btn_Smelling").guiTexture;
		Btn_enableRun = GameObject.Find("Btn_EnableRun").guiTexture;
	}
	//--------------------------------------------------
	public override void SetAnimalPropertiesOnStart()
	{
		// All four stats start full at each scene load.
		mf_EnergyAvaliable = mf_EnergyMax;
		Instance.mf_HealthAvaliable = Instance.mf_HealthMax;
		Instance.mf_ThirstyAvaliable = Instance.mf_ThirstyMax;
		Instance.mf_HungryAvaliable = Instance.mf_HungryMax;
	}
	//--------------------------------------------------
	void Start() 
	{
		maudio_attack = GameObject.FindGameObjectWithTag("AttackSound").audio;
		maudio_bark = GameObject.FindGameObjectWithTag("BarkSound").audio;
		maudio_drink = GameObject.FindGameObjectWithTag("DrinkSound").audio;
		maudio_eat = GameObject.FindGameObjectWithTag("EatSound").audio;
		maudio_poop = GameObject.FindGameObjectWithTag("ShitSound").audio;
		maudio_piss = GameObject.FindGameObjectWithTag("PissSound").audio;
		maudio_death = GameObject.FindGameObjectWithTag("DeathSound").audio;
		maudio_smell = GameObject.FindGameObjectWithTag("SmellSound").audio;
		
		b_canSmell = false;
		
		mg_buttHole = GameObject.FindGameObjectWithTag("Anus");
		
		ms_shitPissDetect = gameObject.GetComponentInChildren<ShitPissDetection>();
		
		BtnColor_walk = Btn_enableRun.color;
		
		mp_piss = gameObject.GetComponentInChildren<ParticleEmitter>();
		// The emitter starts off and runs only during the first 2 s of the pissing action.
		mp_piss.emit = false;
		
		StaticVariables.sv_playerDead = false;
		b_resting = false;
		
		mg_DrinkWaterButton = GamePlayManager.Instance.mg_DrinkingWater;		
		mg_EatingButton = GamePlayManager.Instance.mg_EatingButton;
		mg_eatingBar = GameObject.FindGameObjectWithTag("EatBar");
		
		mb_dontMove = false;
		
		if(mg_DrinkWaterButton)
		{
			mg_DrinkWaterButton.guiTexture.enabled = false;
		}
		
		if(mg_EatingButton)
		{
			mg_EatingButton.guiTexture.enabled = false;
		}
    }
    //--------------------------------------------------
    void Update()
    {
#if UNITY_EDITOR
		if(Input.GetKeyDown(KeyCode.A))
		{
			GameLevelManager.s_gameLevelManager.levelFail();	
		}
#endif
		
    	if(GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
	    {
			if(!mb_dontMove)
			{
				// While an action holds the animal still, the axes keep the zero values the button
				// handler wrote, so both movement and turning stop.
				v = CrossPlatformInput.GetAxis("Vertical");
				h = CrossPlatformInput.GetAxis("Horizontal");
			}
			
			SmoothMovement();
			ApplyGravity();
			ApplyJump();
				
			if(CheckForEnablingIdleAniamtion())
			{
				if(!b_resting)
				{
					// Horizontal speed along the facing, the vertical jump or gravity speed, and
					// the drift gathered in the air all add into one velocity. It is scaled to
					// this frame before Move.
					Vector3 v_moveVector = (mv_MoveDirection * mf_CharacterCurrentMoveSpeed) + new Vector3(0, mf_VerticalJumpSpeed, 0) + mv_InAirVelocity;
					v_moveVector *= Time.deltaTime;
					_CharacterCollisionFlag = m_Controller.Move(v_moveVector);
				}
				
				if(!isJumping && !mb_IsAttacking)
				{
					// Input below 0.05 on both axes counts as standing still. Turning uses a 0.1
					// dead zone and moving back needs vertical input below -0.2.
					if(Mathf.Abs(h) < 0.05f && Mathf.Abs(v) < 0.05f)
					{
						Resting();
						if(!b_resting)
						{
							ChangeAnimation(eCHARACTERSTATE.Idle);
						}
					}
					else
					{
						GetUp();
						if((mb_IsRuningEnable && !mb_MovingBack) && !b_resting)
						{
							ChangeAnimation(eCHARACTERSTATE.Running);
						}
						else if(!b_resting)
						{
							if(mb_MovingBack && !b_canSmell)
							{
								ChangeAnimation(eCHARACTERSTATE.Walking_Back);
							}
							else if(!mb_MovingBack && !b_canSmell)
							{
								ChangeAnimation(eCHARACTERSTATE.Walking_Front);
							}
							else if(mb_MovingBack && b_canSmell)
							{
								ChangeAnimation(eCHARACTERSTATE.Smelling_Back);
							}
							else if(!mb_MovingBack && b_canSmell)
							{
								ChangeAnimation(eCHARACTERSTATE.Smelling_Front);
							}
						}	
					}
				}
			}
			
			RotationHandler();
			
			if(mb_IsRuningEnable && Mathf.Abs(v) > 0.05f)
			{
				ChangeThirstProperty(-0.00002f);
				ChangeEnergyProperty(-0.001f);
			}
			else
			{
				ChangeEnergyProperty(0.05f);//user is idel he recover that much energy
			}
			
			ChangeHungryProperty(-0.0001f);
			ChangeThirstProperty(-0.00001f);
			
			{
				if(!StaticVariables.sv_playerDead)
				{
					if(b_CanHowl)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							Howling();
						}
					}
					
					if(b_CanDrink)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							DrinkingWater();
						}
					}

					if(b_CanAttack)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							Attack();
						}
					}
					
					if(b_canPiss)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							Pissing();
						}
					}
					if(b_CanJump)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							ApplyJump();
						}
					}
					if(b_canShit)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							Shitting();
						}
					}
					
					if(b_canBark)
					{
						if(b_resting)//dont let him do because of resting state
						{
							GetUp();
						}
						else
						{
							f_idleTime = 3f;
							Barking();
						}
					}
				}
			}
		
		
			CheckForTouchAndHoldEatButton();
		}
    }
	//--------------------------------------------------
	bool CheckForEnablingIdleAniamtion()
	{
		// While any of these actions play, Move and the movement animation changes are skipped, so
		// the action clip is not overwritten.
		return !(mb_IsEating || mb_IsDrinking || mb_IsHowling || mb_IsPissing || mb_IsShit || mb_IsSmell || mb_IsBark);
	}
	//--------------------------------------------------
	private void SetColorForTesting()
	{
		if(mb_IsRuningEnable)
		{
			Btn_enableRun.color = Color.green; 
		}
		else
		{
			Btn_enableRun.color = BtnColor_walk;
		}	
		
		if(b_canSmell)
		{
			Btn_Smelling.guiTexture.color = Color.green; 
		}
		else
		{
			Btn_Smelling.guiTexture.color = BtnColor_walk;
		}
	}
	//--------------------------------------------------
	void RunningHandler()
	{
		// Running cannot be switched on with less than 0.1 energy. Switching it off is always
		// allowed.
		if(!mb_IsRuningEnable && Instance.mf_EnergyAvaliable < 0.1f)
		{
			return;	
		}
			
		mb_IsRuningEnable = !mb_IsRuningEnable;
		SetColorForTesting();
	}
	//--------------------------------------------------
	private void RotationHandler()
	{
		{
			if(Mathf.Abs(h) < 0.1f)
			{
				return;	
			}
			
			float f_CharacterRotationSpeed = 60f;
			
			if(h < -0.1f)
			{
				// The turn rate is a fixed 60 degrees per second, either way.
				transform.Rotate(0, -f_CharacterRotationSpeed * Time.deltaTime, 0);	
			}
			else
			{
				transform.Rotate(0, f_CharacterRotationSpeed * Time.deltaTime, 0);
			}
		}
	}
	//--------------------------------------------------
	void SmoothMovement()
	{
		Transform t_MainCamera = Camera.main.transform;
		bool b_IsGrounded = isGrounded();
		
		Vector3 v_ForwardDiraction = t_MainCamera.TransformDirection(Vector3.forward);
		v_ForwardDiraction.y = 0;
		v_ForwardDiraction = v_ForwardDiraction.normalized;
		
		if(v < -0.2f)
		{
			mb_MovingBack = true;
			StaticVariables.sv_isMoveBack = true;
		}
		else
		{
			mb_MovingBack = false;
			StaticVariables.sv_isMoveBack = false;
		}
		
		bool b_WasMoving = mb_IsMoving;
		mb_IsMoving = Mathf.Abs(v) > 0.1f || Mathf.Abs(h) > 0.1f;
		
		Vector3 v_TargetDirection = v * v_ForwardDiraction;
		
		
		if(b_IsGrounded)
		{
			if(v_TargetDirection != Vector3.zero)
			{
				// RotateTowards takes its step in radians, and Rad2Deg is the number of degrees
				// in a radian. At 60 fps with mf_RotationSpeed 1, the step per frame is about
				// 0.95.
				mv_MoveDirection = Vector3.RotateTowards(mv_MoveDirection, v_TargetDirection, Time.deltaTime * mf_RotationSpeed * Mathf.Rad2Deg, 1000 );
				mv_MoveDirection = mv_MoveDirection.normalized;
			}
			
			float f_Speed = mf_SpeedSmoothing * Time.deltaTime;
			float f_TargetSpeed = Mathf.Min(v_TargetDirection.magnitude, 1.0f);
			
			if(mb_IsRuningEnable && !mb_MovingBack)
			{
				// While running on the ground, this costs 0.05 per frame. Update adds another
				// 0.001, so energy falls by about 0.051 per frame. Otherwise it recovers 0.05 per
				// frame.
				ChangeEnergyProperty(-0.05f);
				
				f_TargetSpeed *= Instance.mf_RunSpeed;
				
				// When energy runs out, it is clamped to zero and running is toggled off, which
				// moves the animal back to walk speed.
				if(Instance.mf_EnergyAvaliable < 0.01)
				{
					Instance.mf_EnergyAvaliable = 0;
					RunningHandler();	
				}
			}
			else
			{
				f_TargetSpeed *= Instance.mf_WalkSpeed;
			}

			// Speed eases toward the target each frame instead of jumping to it. With
			// mf_SpeedSmoothing 1 at 60 fps, about 1.7% of the gap closes per frame.
			mf_CharacterCurrentMoveSpeed = Mathf.Lerp(mf_CharacterCurrentMoveSpeed, f_TargetSpeed, f_Speed);
		}
		else if(mb_IsMoving)
		{
			// In the air, input only adds drift. Facing and ground speed are kept from takeoff.
			mv_InAirVelocity += v_TargetDirection.normalized * Time.deltaTime * mf_InAirControlAcceleration;
		}
	}
	//--------------------------------------------------
	void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if(hit.transform.tag == "Ground" && isJumping)
        {
			isJumping = false;
		}
    }
	//--------------------------------------------------
	bool isGrounded()
	{
		// These flags come from the last Move call. Move only runs while no action is playing and
		// the animal is not resting, so during those times the grounded test keeps its old value.
		return (((_CharacterCollisionFlag) & CollisionFlags.CollidedBelow) != 0);
	}
	//--------------------------------------------------
	void ApplyGravity()
	{
		if(isGrounded())
		{
			// Vertical speed is zeroed on the ground, so gravity only builds up while airborne.
			mf_VerticalJumpSpeed = 0;
		}
		else
		{ 
			 mf_VerticalJumpSpeed -= Instance.mf_Gravity * Time.deltaTime;
		}
	}
	//--------------------------------------------------
	void ApplyJump()
	{
		if(b_CanJump && !isJumping && !mb_IsAttacking && !mb_MovingBack)
		{
			isJumping = true;	
			ChangeAnimation(eCHARACTERSTATE.Jumping);
			// This launch speed reaches the jump height under this gravity, from v = sqrt(2gh).
			// For example, height 2 and gravity 20 give sqrt(80), about 8.94.
			mf_VerticalJumpSpeed = Mathf.Sqrt(Instance.mf_JumpHeight * Instance.mf_Gravity * 2);
			StartCoroutine(DisableJump(0.8f));
		}
	}
	//--------------------------------------------------
	IEnumerator DisableJump(float _delayTime)
	{
		yield return new WaitForSeconds(_delayTime);
		// The jump flag clears after 0.8 s, or earlier when the controller touches an object
		// tagged Ground.
		isJumping = false;
	}
	//--------------------------------------------------
	void Attack()
	{
		if(!mb_IsAttacking)
		{
			if(isJumping)
			{
				JumpAttack();
			}
			else
			{
				mb_IsAttacking = true;
				ChangeAnimation(eCHARACTERSTATE.Attack);
				StartCoroutine(disableAttack(1.5f));
			}
		}
	}
	//--------------------------------------------------
	void JumpAttack()
	{
		print("Jump Attack -- ");
		
		mb_IsAttacking = true;
		ChangeAnimation(eCHARACTERSTATE.JumpAttack);
		StartCoroutine(disableAttack(1.5f));
	}
	//--------------------------------------------------
	IEnumerator disableAttack(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		mb_IsAttacking = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
		print("Disable Attack -- ");
	}
	//--------------------------------------------------
	void Eating() //It is Gameplay Feauture
	{
		if(!mb_IsEating)
		{
			ChangeHungryProperty(mf_HungryMax/4);
			
			mb_IsEating = true;
			ChangeAnimation(eCHARACTERSTATE.Eating);
			// Only a pending eating reset is stopped; the other actions' resets run on.
			StopCoroutine("disableEating"); 
			StartCoroutine(disableEating(1));
		}
	}
	//--------------------------------------------------
	IEnumerator disableEating(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		mb_dontMove = false;
		mb_IsEating = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
	}
	//--------------------------------------------------
	private void CheckForTouchAndHoldEatButton() //Check for touch and Hold Eat Button
	{
		if(!mg_EatingButton)
			return;
		
		// Only the first touch is read. A hold by a second finger is not counted.
		Touch[] t_GuiTouch = Input.touches;
		
		if(t_GuiTouch.Length > 0)
		{
			if(t_GuiTouch[0].phase == TouchPhase.Ended)
			{
				// Both branches reset the hold. Lifting the finger anywhere restarts the count.
				if( mg_EatingButton.guiTexture.GetScreenRect().Contains(t_GuiTouch[0].position) && mg_EatingButton.guiTexture.enabled)
				{
					print("End Eat Touch -- ");
					f_EatTouchTimer = 0.0f;
					mf_eatingPercentage = 0f ;
				}
				else
				{
					f_EatTouchTimer = 0.0f;
					mf_eatingPercentage = 0f ;
				}
			}
			else if(t_GuiTouch[0].phase == TouchPhase.Moved || t_GuiTouch[0].phase == TouchPhase.Stationary)
			{
				if( mg_EatingButton.guiTexture.GetScreenRect().Contains(t_GuiTouch[0].position )&& mg_EatingButton.guiTexture.enabled)
				{
					f_EatTouchTimer += Time.deltaTime;
					
					// This rises by 0.5 per frame, so it depends on frame rate. Holding for 1 s at
					// 60 fps gives about 30.
					mf_eatingPercentage+=.5f;
					
					// Eating fires after the button is held on for just over f_EatTouchTargetTimer
					// seconds. The timer restarts so a long hold can feed again once the eating
					// flag clears.
					if(!mb_IsEating && f_EatTouchTimer > f_EatTouchTargetTimer)
					{
						f_EatTouchTimer = 0.0f;
						print("Enable Eating -- ");
						b_CanEat = true; 
						Eating();
					}
				}
				else
				{
					f_EatTouchTimer = 0.0f;
					mf_eatingPercentage = 0f ;
				}
			}
			else
			{
				f_EatTouchTimer = 0.0f;
				mf_eatingPercentage = 0f ;
			}
		}
		else
		{
			f_EatTouchTimer = 0.0f;
			mf_eatingPercentage = 0f ;
		}
	}
	//--------------------------------------------------
	void Pissing() //It is missing Gameplay
	{	
		if(b_canPiss && !mb_IsPissing)
		{
			ChangeAnimation(eCHARACTERSTATE.Pissing);
			mp_piss.emit = true;
			mb_IsPissing = true;
			ms_shitPissDetect.PissCheck();
			// Emission stops at 2 s, while the action flag clears at 2.5 s, so the animation
			// finishes after the particles end.
			StartCoroutine(StopPissing(2f));
			StartCoroutine(disablePissing(2.5f));
		}
	}
	//--------------------------------------------------
	IEnumerator StopPissing(float _stopPiss)
	{
		yield return new WaitForSeconds(_stopPiss);
		mp_piss.emit = false;
	}
	//--------------------------------------------------
	IEnumerator disablePissing(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		mb_dontMove = false;
		mb_IsPissing = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
	}
	//--------------------------------------------------
	void Shitting() //It is missing Gameplay
	{
		if(b_canShit && !mb_IsShit)
		{
			ChangeAnimation(eCHARACTERSTATE.Shitting);
			mb_IsShit = true;
			ms_shitPissDetect.ShitCheck();
			// The dropping appears 2 s into the action. The action itself stays busy for 9 s.
			StartCoroutine(ShitNow(2f));
			StartCoroutine(disableShitting(9f));
		}
	}
	//--------------------------------------------------
	IEnumerator ShitNow(float _startShit)
	{
		yield return new WaitForSeconds(_startShit);
		Instantiate(mg_poopPrefab,mg_buttHole.transform.position, Quaternion.identity);
	}
	//--------------------------------------------------
	IEnumerator disableShitting(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		mb_dontMove = false;
		mb_IsShit = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
	}
	//--------------------------------------------------
	void Smelling() //It is Gameplay Feauture
	{
		print("Smell Function");
		
		if(b_canSmell)
		{
			maudio_smell.Stop();
			b_canSmell = false;
			SetColorForTesting();
		}
		else
		{
			b_canSmell = true;
			SetColorForTesting();
		}
	}
	//--------------------------------------------------
	void Barking() //It is missing Gameplay
	{
		if(b_canBark && !mb_IsBark)
		{
			ChangeAnimation(eCHARACTERSTATE.Barking);
			mb_IsBark = true;
			StartCoroutine(disableBarking(1.5f));
		}
	}
	//--------------------------------------------------
	IEnumerator disableBarking(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		mb_dontMove = false;
		mb_IsBark = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
	}
	//--------------------------------------------------
	void Howling()
	{
		if(b_CanHowl && !mb_IsHowling)
		{
			mb_IsHowling = true;	
			print("Enable Howling Animation--");
			ChangeAnimation(eCHARACTERSTATE.Howling);
			StartCoroutine(disbaleHowling(1)); 
		}
	}
	//--------------------------------------------------
	IEnumerator disbaleHowling(float sec)
	{
		yield return new WaitForSeconds(sec);
		mb_dontMove = false;
		ChangeAnimation(eCHARACTERSTATE.Idle);
		mb_IsHowling = false;
		print("Disable Howling");
	}
	//--------------------------------------------------
	void DrinkingWater()
	{
		if(!mb_IsDrinking)
		{
			mb_IsDrinking = true;
			
			print("IS Drinking -- ");
			ChangeAnimation(eCHARACTERSTATE.DrinkingWater);
			// Drinking at full thirst plays the clip without refilling.
			if(mf_ThirstyAvaliable < mf_ThirstyMax)
			{
				ChangeThirstProperty(mf_ThirstyMax/4);//Actual Code for game only
			}
			StartCoroutine(disableWaterDrinking(1f));
		}
	}
	//--------------------------------------------------
	IEnumerator disableWaterDrinking(float delayTimer)
	{
		yield return new WaitForSeconds(delayTimer);
		mb_dontMove = false;
		print("Disable Drinking -- ");
		ChangeAnimation(eCHARACTERSTATE.Idle);
		mb_IsDrinking = false;
	}
	//--------------------------------------------------
	void ChangeHungryProperty(float changeValue)
	{
		// In Challenges mode hunger, thirst and energy never change. Health still can.
		if(StaticVariables.sv_selectedGameMode == "Challenges")
        	return;
		
		if(changeValue > 0f)
		{
			Instance.mf_HungryAvaliable += changeValue;
			if(Instance.mf_HungryAvaliable > Instance.mf_HungryMax)
			{
				Instance.mf_HungryAvaliable = Instance.mf_HungryMax;
			}
		}
		else
		{
			Instance.mf_HungryAvaliable += changeValue;
			if(Instance.mf_HungryAvaliable <= 0)
			{
				Instance.mf_HungryAvaliable = 0f;
				// While hunger stays at zero, health drops by 0.1 on every call, which means every
				// frame in Play.
				ChangeHealthProperty(-0.1f);
			}
		}
	}
	//--------------------------------------------------
	void ChangeThirstProperty(float changeValue)
	{
		if(StaticVariables.sv_selectedGameMode == "Challenges")
		        return;
		
		if(changeValue > 0f)
		{
			Instance.mf_ThirstyAvaliable += changeValue;
			if(Instance.mf_ThirstyAvaliable > Instance.mf_ThirstyMax)
			{
				Instance.mf_ThirstyAvaliable = Instance.mf_ThirstyMax;
			}
		}
		else
		{
			Instance.mf_ThirstyAvaliable += changeValue;
			if(Instance.mf_ThirstyAvaliable <= 0)
			{
				Instance.mf_ThirstyAvaliable = 0f;
			}
		}
	}
	//--------------------------------------------------
	void ChangeEnergyProperty(float changeValue)
	{
		if(StaticVariables.sv_selectedGameMode == "Challenges")
                	return;
		
		if(changeValue > 0f)
		{
			Instance.mf_EnergyAvaliable += changeValue;
			if(Instance.mf_EnergyAvaliable > Instance.mf_EnergyMax)
			{
				Instance.mf_EnergyAvaliable = Instance.mf_EnergyMax;
			}
		}
		else
		{
			Instance.mf_EnergyAvaliable += changeValue;
			if(Instance.mf_EnergyAvaliable <= 0)
			{
				Instance.mf_EnergyAvaliable = 0;
			}
		}
	}
	//--------------------------------------------------
	void ChangeHealthProperty(float changeValue)
	{
		if(changeValue > 0f)
		{
			Instance.mf_HealthAvaliable += changeValue;
			if(Instance.mf_HealthAvaliable > Instance.mf_HealthMax)
			{
				Instance.mf_HealthAvaliable = Instance.mf_HealthMax;
			}
		}
		else
		{
			Instance.mf_HealthAvaliable += changeValue;
			if(Instance.mf_HealthAvaliable <= 0)
			{
				print("Dead");
				StaticVariables.sv_playerDead = true;
				maudio_death.Play();
				ChangeAnimation(eCHARACTERSTATE.Death);
				Instance.mf_HealthAvaliable = 0;
				
				// Only the first death moves the game out of Play. Later hits at zero health still
				// play the death sound but do not respawn or report again.
				if(GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
				{
					GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
					
					if(StaticVariables.sv_selectedGameMode == "Challenges")
                    {
						GameLevelManager.s_gameLevelManager.DeathOfPlayer();
                    }
					else
                    {
                        ReSpawn();
                    }
				}
			}
		}
	}
	//--------------------------------------------------
	void OnTriggerEnter(Collider _col)
	{
		if(_col.gameObject.tag == "Water")
		{
			if(mf_ThirstyAvaliable < mf_ThirstyMax)
			{
				mg_DrinkWaterButton.guiTexture.enabled = true;
				mg_DrinkWaterButton.SetActive(true);
			}
		}
		
		if(_col.gameObject.tag == "Food") 
		{
			g_food = _col.gameObject;
			
			if(mf_HungryAvaliable < mf_HungryMax)
			{
				mg_EatingButton.guiTexture.enabled = true;
				mg_eatingBar.guiTexture.enabled = true;
				mg_EatingButton.SetActive(true);
			}
		}
	}
	//--------------------------------------------------
	void OnTriggerExit(Collider _col)
	{
		if(_col.gameObject.tag == "Water")
		{
			mg_DrinkWaterButton.guiTexture.enabled = false;
		}
		
		if(_col.gameObject.tag == "Food") 
		{
			mg_EatingButton.guiTexture.enabled = false;
			mg_eatingBar.guiTexture.enabled = false;
		}
	}
	//--------------------------------------------------
	void OnTriggerStay(Collider _Col)
	{
		
	}
	//--------------------------------------------------
	void ChangeAnimation(eCHARACTERSTATE newState)
	{
		// Asking for the current state again does nothing. So per-clip speeds, sounds and the
		// crossfade happen only when the state actually changes, not every frame.
		if(newState == mCharacterState)
			return;
		
		string szAnimationToPlay = IdleAnimation.name;
		
		// Once the player is dead, any request plays the death state instead.
		if(StaticVariables.sv_playerDead)
		{	
			newState = eCHARACTERSTATE.Death;
		}
		
		switch(newState)
		{
		case eCHARACTERSTATE.Idle:
			f_speedOfAnimation = 1f;
			szAnimationToPlay = IdleAnimation.name;
			break;
		case eCHARACTERSTATE.Attack:
			
			maudio_attack.Play();
			f_speedOfAnimation = 1f;
			szAnimationToPlay = AttackAniamtion.name;
			break;
		case eCHARACTERSTATE.Death:
			
			maudio_death.Play();
			f_speedOfAnimation = 1f;
			// The integer Random.Range excludes its upper bound, so this picks 0 or 1, each about
			// half the time.
			if(Random.Range(0,2) == 1)
			{
				szAnimationToPlay = Death1Aniamtion.name;
			}
			else
			{
				szAnimationToPlay = Death2Aniamtion.name;
			}
			break;
		case eCHARACTERSTATE.DrinkingWater:
			
			maudio_drink.Play();
			f_speedOfAnimation = 1f;
			szAnimationToPlay = DrinkAnimation.name;
			break;
		case eCHARACTERSTATE.Eating:
			
			maudio_eat.Play();
			f_speedOfAnimation = 1f;
			szAnimationToPlay = EatAniamtion.name;
			break;
		case eCHARACTERSTATE.Howling:
			
			f_speedOfAnimation = 1f;
			szAnimationToPlay = HowlingAnimation.name;
			break;
		case eCHARACTERSTATE.Jumping:
			f_speedOfAnimation = 1f;
			szAnimationToPlay = JumpAniamtion.name;
			break;
		case eCHARACTERSTATE.Running:
			
			f_speedOfAnimation = 1f;
			szAnimationToPlay = RunAnimation.name;
			break;
		case eCHARACTERSTATE.Walking_Front:
			f_speedOfAnimation = 1f;
			szAnimationToPlay = Walk_FrontAniamtion.name;
			// The clip speed is set on the clip itself, so a negative value plays the same clip in
			// reverse for backward movement.
			m_Animation[szAnimationToPlay].speed =  1f;
			break;
		case eCHARACTERSTATE.Walking_Back:
			
			f_speedOfAnimation = 0.5f;
			szAnimationToPlay = Walk_BackAniamtion.name;
			m_Animation[szAnimationToPlay].speed = -1f;
			break;
		case eCHARACTERSTATE.JumpAttack:
			f_speedOfAnimation = 1f;
			szAnimationToPlay = AttackAniamtion.name;
			break;
		case eCHARACTERSTATE.Pissing:
			
			maudio_piss.Play();
			f_speedOfAnimation = 1f;
			szAnimationToPlay = PissingAnimation.name;
			break;
		case eCHARACTERSTATE.Smelling_Back:
			szAnimationToPlay = SmellingAnimation.name;
			m_Animation[szAnimationToPlay].speed =  -1f;
			f_speedOfAnimation = 1f;
			break;
		case eCHARACTERSTATE.Smelling_Front:
			szAnimationToPlay = SmellingAnimation.name;
			m_Animation[szAnimationToPlay].speed = 1f;
			f_speedOfAnimation = 1f;
			break;
		case eCHARACTERSTATE.Resting:
			
			szAnimationToPlay = RestingAnimation.name;
			break;
		case eCHARACTERSTATE.GetUp:
			
			szAnimationToPlay = GetUpAnimation.name;
			break;
		case eCHARACTERSTATE.Shitting:
			maudio_poop.Play();
			szAnimationToPlay = ShittingAniamtion.name;
			break;
		case eCHARACTERSTATE.Barking:
			maudio_bark.Play();
			szAnimationToPlay = BarkingAnimation.name;
			break;	
		}
        mCharacterState = newState;
		
		// The state is recorded even when no Animation is assigned. Only the crossfade is skipped.
		if(m_Animation)
		{
        	m_Animation.CrossFade(szAnimationToPlay);
		}
	}
	//--------------------------------------------------
	void Resting()
	{
		// Resting begins only when f_idleTime has reached zero and the animal is not already
		// resting.
		if(b_attackMode)
		{
			f_idleTime = 3f;
		}
		f_idleTime -= Time.deltaTime;
		
		if(f_idleTime <= 0 && !b_resting)
		{
			b_resting = true;
			ChangeAnimation(eCHARACTERSTATE.Resting);
		}
	}
	//--------------------------------------------------
	void GetUp()
	{
		// Getting up plays its clip, and movement is unblocked 0.5 s later when b_resting clears.
		if(b_resting)
		{
			StopCoroutine("GetUpDelay");
			ChangeAnimation(eCHARACTERSTATE.GetUp);	
			StartCoroutine(GetUpDelay(0.5f));
		}
	}
	//--------------------------------------------------
	IEnumerator GetUpDelay(float _wait)
	{
		// The idle countdown is refilled before the wait, so the animal cannot fall straight back
		// into rest.
		f_idleTime = 3f;
		yield return new WaitForSeconds(_wait);
		b_resting = false;
	}
	//--------------------------------------------------
	void PlayerHealthDecrease()
	{
		ChangeHealthProperty(-0.1f);
	}
	//Setting Animal Button Function from GUI------------------------
	public void InputButtonAnimation(string _animationToDo)
	{
		print("Entered Input Animation");
		
		if(!isJumping)
		{
			if(!mb_IsDrinking && !mb_IsEating && !mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsShit)
			{
				if(_animationToDo == "Howl")
				{
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_CanHowl = true;
					// The can-flags stay set for 0.1 s. During that time Update keeps calling the
					// action, and the action's own is-busy flag keeps it from restarting.
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}

			if(!mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsDrinking && !mb_IsShit)
			{
				if(_animationToDo == "Eat")
				{
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_CanEat = true;
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}

			if(!mb_IsEating && !mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsShit)
			{
				if(_animationToDo == "Drink")
				{
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_CanDrink = true;
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}
			
			if(!mb_IsAttacking && !mb_IsBark && !mb_IsDrinking && !mb_IsShit)
			{
				if(_animationToDo == "Piss")
				{
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_canPiss = true;
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}
			
			if(!mb_IsAttacking && !mb_IsPissing && !mb_IsBark)
			{
				if(_animationToDo == "Shit")
				{
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_canShit = true;
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}
			
			if(!mb_IsAttacking && !mb_IsPissing && !mb_IsShit)
			{
				if(_animationToDo == "Bark")
				{	
					mb_dontMove = true;
					v = 0f;
					h = 0f;
					b_canBark = true;
					Invoke("AnimationButtonRelease", 0.1f);
				}
			}
			
			if(_animationToDo == "Eat") 
			{	
				Eating();
				print("Eat now");
			}
		}
		
		if(!mb_IsAttacking)
		{
			if(_animationToDo == "Smell")
			{	
				maudio_smell.Play();
				print("Smell Button Pressed");
				Smelling();
				Invoke("AnimationButtonRelease", 0.1f);
			}
		}
		
		if(!mb_IsEating && !mb_IsDrinking)
		{
			if(_animationToDo == "Attack")
			{
				b_CanAttack = true;
				Invoke("AnimationButtonRelease", 0.1f);
			}
		}
		
		if(_animationToDo == "Jump")
		{
			b_CanJump = true;
			Invoke("AnimationButtonRelease", 0.1f);
		}
		
		if(_animationToDo == "Run")
		{
			RunningHandler();
		}
	}
	//--------------------------------------------------
	public void AnimationButtonRelease()
	{
		// Every one-shot request clears together, so a request lasts only the 0.1 s window.
		b_CanHowl = false;
		b_CanEat = false;
		b_CanDrink = false;
		b_canPiss = false;
		b_canShit = false;
		b_canBark = false;
		b_CanJump = false;
		b_CanAttack = false;
	}
	//--------------------------------------------------
	public void BeingAttacked( GameObject _enemy)
	{
		// The animal only turns toward an attacker while the player gives no input.
		if(v == 0 && h == 0)
		{
			Vector3 _dir = _enemy.transform.position - transform.position;
			Quaternion _rotation = Quaternion.LookRotation(_dir);
			
			// The current x and z quaternion components are copied in, so the slerp target differs
			// mainly in turn about the vertical axis.
			_rotation.x = transform.rotation.x;
			_rotation.z = transform.rotation.z;
			
			// Each call turns a fraction of the way, 5 × deltaTime, toward the attacker, so
			// repeated calls face it gradually.
			transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, Time.deltaTime * 5f);
		}
	}
	//--------------------------------------------------
	public void ReSpawn()
	{
		// Dying outside Challenges reloads the FreeRoam scene, which restores all stats through
		// Awake.
		Application.LoadLevel("FreeRoam");
	}
	//--------------------------------------------------
}
