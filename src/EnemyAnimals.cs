/*
 * Holds one enemy's animation clips, current state and health, plays clips by state, and counts
 * hits from objects tagged PlayerPaw until the enemy is marked defeated. EnemyAI reads mb_hurt and
 * mb_defeat and calls ChangeAnimation, ResetHealth and HealthBarDisplayBar.
 */
using UnityEngine;
using System.Collections;

public class EnemyAnimals : Animals {

	public Animation m_Animation;
	public AnimationClip WalkAnimation;
	public AnimationClip RunAnimation;
	public AnimationClip AttackAnimation;
	public AnimationClip IdleAnimation;
	public AnimationClip HitAnimation;
	public AnimationClip Death1Animation;
	public AnimationClip Death2Animation;
	
	float f_speedOfAnimation;
	/// <summary>
	/// Starting at Running means a first request for Running is ignored by ChangeAnimation's early
	/// return.
	/// </summary>
	public eCHARACTERSTATE mCharacterState = eCHARACTERSTATE.Running;
	
	public bool mb_hurt;
	public bool mb_defeat;
	public float mf_animalHealth;
	
	public GameObject mg_HealthBar;
	
	public enum eCHARACTERSTATE
	{
	 	Idle,
		Walking,
		Running,
		Attack,
		Resting,
		Death,
		GotHit
	}
	// Use this for initialization
	void Start () 
	{
		mg_HealthBar.SetActive(false);
		ResetHealth();
		mb_defeat = false;
		
		mf_HealthAvaliable = mf_animalHealth;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Repeat requests for the current state return at once, so calling this every frame does not
	/// restart the cross-fade.
	/// </summary>
	public void ChangeAnimation(eCHARACTERSTATE newState)
	{
		if(newState == mCharacterState)
		{
			return;
		}
		
		// States without their own clip fall back to the idle clip name: Resting has no case, and
		// Attack while mb_hurt keeps it.
		string AnimationName = IdleAnimation.name;
		switch(newState)
		{
		case eCHARACTERSTATE.Idle:
			{
				f_speedOfAnimation = 1f;
				AnimationName = IdleAnimation.name;
			}
			break;
		case eCHARACTERSTATE.Attack:
			{
				f_speedOfAnimation = 1f;
				
				if(!mb_hurt)
				{
					AnimationName = AttackAnimation.name;
				}
			}
			break;
		case eCHARACTERSTATE.Death:
			{
				f_speedOfAnimation = 1f;
				
				if(Random.Range(0,2) == 1)
				{
					AnimationName = Death1Animation.name;
				}
				else
				{
					AnimationName = Death2Animation.name;
				}
			}
			break;
		case eCHARACTERSTATE.Walking:
			{
				f_speedOfAnimation = 1f;
				AnimationName = WalkAnimation.name;
			}
			break;
		case eCHARACTERSTATE.Running:
			{
				f_speedOfAnimation = 1f;
				AnimationName = RunAnimation.name;
			}
			break;
		case eCHARACTERSTATE.GotHit:
			{
				f_speedOfAnimation = 1f;
				AnimationName = HitAnimation.name;
				
			}
			break;
		}
		
		mCharacterState = newState;
		
		if (m_Animation) 
		{
			m_Animation.CrossFade(AnimationName);
		}
	}
	
	void HealthDecrease()
	{
		// Each hit removes one point, and the hit that empties the health sets mb_defeat: health 3
		// needs 3.
		if(mf_HealthAvaliable > 0)
		{
			print ("HealthDecrease()");
			mf_HealthAvaliable--;
		}
		if(mf_HealthAvaliable <= 0)
		{
			mg_HealthBar.SetActive(false);
			mb_defeat = true;
		}
		
		HealthBarDisplay();
	}
	
	void OnTriggerEnter(Collider _hitMe)
	{
		if(_hitMe.gameObject.tag == "PlayerPaw")
		{
			HealthDecrease();
			
			print("Player hurt me");
			mb_hurt = true;
			
			
			// mb_hurt stays true for one second, during which EnemyAI skips its attack; another
			// hit starts another timer, and the first to finish clears it.
			StartCoroutine(HurtState(1f));
		}
	}
	
	IEnumerator HurtState(float hurt)
	{
		ChangeAnimation(eCHARACTERSTATE.GotHit);
		
		yield return new WaitForSeconds(hurt);
		
		mb_hurt = false;
	}
	
	#region Health Functions
	public void ResetHealth()
	{
		mf_HealthAvaliable = mf_animalHealth;
	}
	
	public void HealthBarDisplay()
	{
		// The offset grows as health drops: with mf_animalHealth 4 and 1 left, hb is 1 - 0.25 =
		// 0.75.
		float hb = 1f - (mf_HealthAvaliable / mf_animalHealth);
		Debug.Log ("Health bar -- "+hb);
		if(mg_HealthBar)
		{
			mg_HealthBar.renderer.material.SetTextureOffset("_MainTex", new Vector2(hb,0));
		}
	}
	
	public void HealthBarDisplayBar()
	{
		mg_HealthBar.SetActive(true);
	}
	#endregion
}
