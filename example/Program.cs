// The start: loads a scene (the menu by default) and plays it from commands typed one a line.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "MainMenu";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length)
			{
				Engine.SetPrefsFile(args[++i]);
			}
			else
			{
				scene = args[i];
			}
		}
		Scenes.Register();
		Engine.Load(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
		return 0;
	}
}
