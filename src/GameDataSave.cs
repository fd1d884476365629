/*
 * Shared static string values named as saved settings; as they are not readonly, any assignment
 * changes them for every reader.
 */
using UnityEngine;

public static class GameDataSave 
{
	public static string pref_sCurrentLevelValue = "1";
	public static string pref_sCurrentLevelUpTargetValue = "2";
	public static string pref_sCurrentDogLevel = "3";
	
	public static string pref_sCityUnlocked = "4";
	public static string pref_sVillageUnlocked = "5";
}
