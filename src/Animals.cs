using UnityEngine;

/// <summary>
/// Stats and movement values shared by the player's dog and the enemy animals. The bars read the
/// stats out of 10, so the maxima default to 10.
/// </summary>
public class Animals : MonoBehaviour
{
	//Stats
	public float mf_HealthAvaliable;
	public float mf_HealthMax = 10f;
	public float mf_HungryAvaliable;
	public float mf_HungryMax = 10f;
	public float mf_ThirstyAvaliable;
	public float mf_ThirstyMax = 10f;
	public float mf_EnergyAvaliable;
	public float mf_EnergyMax = 10f;
	
	//Movement
	public float mf_WalkSpeed = 3f;
	public float mf_RunSpeed = 6f;
	public float mf_Gravity = 20f;
	public float mf_JumpHeight = 2f;
	
	public int mi_CharacterLevel;
	//--------------------------------------------------
	public virtual void SetAnimalPropertiesOnStart()
	{
		// All four stats start full.
		mf_HealthAvaliable = mf_HealthMax;
		mf_HungryAvaliable = mf_HungryMax;
		mf_ThirstyAvaliable = mf_ThirstyMax;
		mf_EnergyAvaliable = mf_EnergyMax;
	}
	//--------------------------------------------------
}
