// The menu scenes: MainMenu, LoadScene and SelectionScene.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
	}

	static void LoadScene()
	{
	}

	static void SelectionScene()
	{
	}
}
