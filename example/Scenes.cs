// The scenes of the game, built in code as the engine would load them from the build.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("LoadScene", LoadScene);
		Engine.Register("SelectionScene", SelectionScene);
		Engine.Register("FreeRoam", FreeRoam);
		for (int i = 1; i <= 10; i++)
		{
			int level = i;
			Engine.Register("City_Level" + level, () => Level("City", level));
			Engine.Register("Village_Level" + level, () => Level("Village", level));
		}
	}
}
