/*
 * Builds a level's goal text from how many poop, piss, dog-attack and human-attack actions are
 * still left, then shows it as several lines. OnEnable reads the targets and current counts from
 * GameLevelManager and clamps each remainder at zero. TaskToAchieve fills the template for the
 * selected theme and level. After then splits the template at dashes and writes it to the GUI
 * text.
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour
{
	/// <summary>
	/// Template text in which each '-' marks a line break. If no level case in TaskToAchieve
	/// matches, the value already held here (such as the Inspector text) is what gets shown.
	/// </summary>
	public string _levelDescriptionText;
	public GUIText _levelDescription;
	int mi_atkDog;
	int mi_atkHuman ;
	int mi_piss; 
	int mi_poop;	
	bool mb_gameStart;
	
	void OnEnable()
	{
			if(GameLevelManager.s_gameLevelManager != null)
			{
				// Remaining count is the target minus the number done. For example, mi_shitLoc 3
				// and mi_curShit 1 leaves 2 spots to poop at.
				mi_poop = GameLevelManager.s_gameLevelManager.mi_shitLoc-GameLevelManager.s_gameLevelManager.mi_curShit;
				mi_piss = GameLevelManager.s_gameLevelManager.mi_pissLoc-GameLevelManager.s_gameLevelManager.mi_curPiss;
			mi_atkHuman = GameLevelManager.s_gameLevelManager.mi_humanAtk-GameLevelManager.s_gameLevelManager.mi_curHumanAtk;
			mi_atkDog = GameLevelManager.s_gameLevelManager.mi_dogAtk-GameLevelManager.s_gameLevelManager.mi_curDogAtk;
				
				
				// Clamping keeps an overshoot from showing a negative number. For example, 4 done
				// of a target of 3 shows 0, not -1.
				mi_piss = (mi_piss <0  ? 0:mi_piss);
				mi_poop = (mi_poop <0  ? 0:mi_poop);
				mi_atkDog = (mi_atkDog <0  ? 0:mi_atkDog);
				mi_atkHuman = (mi_atkHuman <0  ? 0:mi_atkHuman);

				// Must run before After, because After only lays out whatever text TaskToAchieve
				// has just written.
				TaskToAchieve();
		}else
		{
			// With no level manager the counts keep their default of zero, and the text is built
			// and shown again in Start.
			mb_gameStart = true;
		}
		After();
	}
	
		void After()
		{
				// Without a '-' the whole text stays as a single line.
				string[] splitted = new string[] { _levelDescriptionText };
				if (_levelDescriptionText.Contains("-"))
				{
                // Split drops the dashes but keeps the spaces around them. For example, "A - B"
                // becomes "A " and " B".
                splitted = _levelDescriptionText.Split('-');
				}
	
		string trimmed = string.Empty;         
            // Each piece gets a trailing newline, the last one included, so the displayed text
            // always ends with a line break.
            for (int i = 0; i < splitted.Length; i++) {
                trimmed += splitted[i]+"\n";
            }
		
			_levelDescription.text = trimmed;
		}
	
	void Start ()
	{
		if(mb_gameStart)
		{
			TaskToAchieve();
			After();
		}
		

	}
	
	void TaskToAchieve()
	{
		// The theme decides which set of templates applies. Within a theme, a selected level with
		// no matching case leaves _levelDescriptionText as it was.
		if(StaticVariables.sv_selectedTheme == "City")
		{
			if(StaticVariables.sv_selectedlvl == "Level4")
			{	
				_levelDescriptionText = "Piss at "+mi_piss.ToString()+" Location, Attack "+ mi_atkDog.ToString()+" dogs - and attack "+mi_atkHuman.ToString()+" human";
			}
			else if (StaticVariables.sv_selectedlvl == "Level5") 
			{
				_levelDescriptionText = "Piss at " +mi_piss.ToString()+" spot, attack "+mi_atkHuman+" humans - and Poop at "+mi_poop.ToString()+" spots";
			}
			else if (StaticVariables.sv_selectedlvl == "Level6") 
			{
				_levelDescriptionText = "Attack "+mi_atkDog.ToString()+" dogs who are trying - to mess with you - and take over their territory - by Pissing in "+mi_piss+" spots ";
			}
			else if (StaticVariables.sv_selectedlvl == "Level7") 
			{
				_levelDescriptionText = "Mess up the place, Piss at "+mi_piss.ToString()+" spots - and Poop at "+mi_poop.ToString()+" more";
			}
			else if (StaticVariables.sv_selectedlvl == "Level8") 
			{
				_levelDescriptionText = "The humans are planning call a dogcatcher -to get rid of you. Attack "+mi_atkHuman.ToString()+" humans - to send a message";
			}
			else if (StaticVariables.sv_selectedlvl == "Level9") 
			{
				_levelDescriptionText = "A dog show is being Conducted at the park - Disrupt it by attacking "+mi_atkHuman.ToString()+" humans and "+mi_atkDog.ToString()+" dogs";
			}
			else if (StaticVariables.sv_selectedlvl == "Level10") 
			{
				// Only the dog count goes into this template; the other remainders are computed
				// but not shown.
				_levelDescriptionText = mi_atkDog.ToString()+" dogs have ganged up to beat you, - Show them whose the ALPHA DOG";
			}			
			
		}															
		else
		{
			if (StaticVariables.sv_selectedlvl == "Level1") 
			{
				_levelDescriptionText = "Mess up the village , Poop at "+mi_poop.ToString()+" spot - and Pee at "+mi_piss.ToString();
			}
			else if (StaticVariables.sv_selectedlvl == "Level2") 
			{
				_levelDescriptionText = "Mark your territory by - pissing at "+mi_piss.ToString()+" spots - and mess it up too by- pooping at "+mi_poop.ToString()+" more spots";
			}
			else if (StaticVariables.sv_selectedlvl == "Level3") 
			{
				_levelDescriptionText = "Beat "+mi_atkDog.ToString()+" dogs and mark your territory by - Pissing at "+mi_piss.ToString()+" spot";
			}																									   
				else if (StaticVariables.sv_selectedlvl == "Level5")
				{ 
					_levelDescriptionText = "Beat "+mi_atkDog.ToString()+" dogs and -attack "+mi_atkHuman.ToString()+" humans - who think they aren't afraid of you."; 
				} 
				else if (StaticVariables.sv_selectedlvl == "Level6") 
				{
					_levelDescriptionText = "Piss at "+mi_piss.ToString()+" spot , poop at "+mi_poop.ToString()+" spot - and attack "+mi_atkHuman.ToString()+" humans"; 
				}
				else if (StaticVariables.sv_selectedlvl == "Level7") 
				{
					_levelDescriptionText = "poop at "+mi_poop.ToString()+" spot, piss at "+mi_piss.ToString()+" spot, - attack "+mi_atkDog.ToString()+" dogs and frighten "+mi_atkHuman.ToString()+" humans"; 
				}
				else if (StaticVariables.sv_selectedlvl == "Level8") 
				{
					_levelDescriptionText = "Mess up the village, Poop at "+mi_poop.ToString()+" spots, - Piss at "+mi_piss.ToString()+" more, beat "+mi_atkDog+" dog, - frighten "+mi_atkHuman.ToString()+" human"; 
				}
				 else if (StaticVariables.sv_selectedlvl == "Level9") 
				 { 
					_levelDescriptionText = "Poop at "+mi_poop.ToString()+" spot, piss at "+mi_piss.ToString()+" spot - beat "+mi_atkDog.ToString()+" dogs and - Frighten "+mi_atkHuman.ToString()+" humans"; 
				}
				else if (StaticVariables.sv_selectedlvl == "Level10") 
				{
					_levelDescriptionText = "Poop at "+mi_poop.ToString()+" spot, piss at "+mi_piss.ToString()+" spot - beat "+mi_atkDog.ToString()+" dogs and - Frighten "+mi_atkHuman.ToString()+" humans";
				}
		}
	}
}
