// The game scenes: FreeRoam and the Challenges levels.
using UnityEngine;

public static partial class Scenes
{
	static void FreeRoam()
	{
	}

	static void Level(string theme, int number)
	{
	}
}
