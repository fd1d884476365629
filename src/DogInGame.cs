/*
 * Shows exactly one of five dog models, chosen by the string in StaticVariables.sv_selectedDog
 * each time this object is enabled; every branch sets all five, so no earlier model stays visible.
 */
using UnityEngine;

public class DogInGame : MonoBehaviour {
	
	public GameObject mg_dog1;
	public GameObject mg_dog2;
	public GameObject mg_dog3;
	public GameObject mg_dog4;
	public GameObject mg_dog5;
	
	
	/// <summary>
	/// Runs on every enable, not once, so a selection changed while disabled applies on the next
	/// activation. For example "Dog3" turns on mg_dog3 and turns off the other four.
	/// </summary>
	void OnEnable () 
	{
		if(StaticVariables.sv_selectedDog == "Dog1")
		{
			mg_dog1.SetActive(true);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		else if(StaticVariables.sv_selectedDog == "Dog2")
		{
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(true);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		else if(StaticVariables.sv_selectedDog == "Dog3")
		{
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(true);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(false);
		}
		else if(StaticVariables.sv_selectedDog == "Dog4")
		{
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(true);
			mg_dog5.SetActive(false);
		}
		else if(StaticVariables.sv_selectedDog == "Dog5")
		{
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(true);
		}
		else
		{
			mg_dog1.SetActive(false);
			mg_dog2.SetActive(false);
			mg_dog3.SetActive(false);
			mg_dog4.SetActive(false);
			mg_dog5.SetActive(true);
		}
	}
	
	void Update () 
	{
	
	}
}
