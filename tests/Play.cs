using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example as the program does, on a new start: no prefs, no choices made,
/// sound on, the log captured.
/// </summary>
static class Play
{
	static StringWriter s_Log = new StringWriter();

	public static void Load(string scene, string mode = null, string theme = null, string level = null)
	{
		Reset(mode, theme, level);
		Engine.Load(scene);
	}

	public static void Reset(string mode = null, string theme = null, string level = null)
	{
		Engine.Reset();
		Engine.Seed(7);
		foreach (FieldInfo field in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
		{
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
		StaticVariables.sv_selectedGameMode = mode;
		StaticVariables.sv_selectedTheme = theme;
		StaticVariables.sv_selectedlvl = level;
		SoundControl.Sound = true;
		AudioListener.volume = 1;
		Prime31.GoogleIAB.setOwnedPurchasesForTests();
		s_Log = new StringWriter();
		Console.SetOut(s_Log);
		Scenes.Register();
	}

	/// <summary>
	/// Typed commands, one a line, as the program reads them.
	/// </summary>
	public static void Type(string commands)
	{
		foreach (string line in commands.Split('\n'))
		{
			if (line.Trim().Length > 0)
			{
				Commands.Run(line);
			}
		}
	}

	/// <summary>
	/// What was logged since the last call.
	/// </summary>
	public static string Log()
	{
		string text = s_Log.ToString();
		s_Log.GetStringBuilder().Clear();
		return text;
	}

	public static GameObject Find(string name)
	{
		return Commands.Named(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}
}
