/*
 * Holds game-wide flags and selections in static fields that any scene or script can read and set;
 * the progress bars read sv_playerDead to empty themselves.
 */
using UnityEngine;

public static class StaticVariables
{
	public static bool  sv_playerDead;		
	public static bool sv_isMoveBack;
	
	public static string sv_selectedGameMode; 
	public static string sv_selectedDog;
	public static string sv_selectedTheme;
	public static string sv_selectedlvl;
	public static bool sv_forMobile;
	public static bool sv_playerAlpha;
	public static bool sv_levelComplete;
	public static string sv_LoadScene;
	public static bool sv_gamePlayed;
	public static int sv_currentLevel;
	public static int sv_nextLevel;
	public static bool mb_introSeen;

}
