// The start: loads a scene (the menu by default) and plays it from commands typed one a line.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "MainMenu";
		Scenes.Register();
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
		if (Application.GetStreamProgressForLevel(scene) == 0)
		{
			Console.Error.WriteLine("no scene named " + scene);
			return 1;
		}
		TextWriter console = Console.Out;
		CollapsingLog log = new CollapsingLog(console);
		Console.SetOut(log);
		Engine.Load(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
			{
				continue;
			}
			log.EndCommand();
			console.WriteLine("> " + line.Trim());
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				console.WriteLine("? " + e.Message);
			}
		}
		log.EndCommand();
		return 0;
	}
}

/// <summary>
/// The log as the engine's console shows it collapsed: within one command a line is printed the
/// first time, and how often it came again is told when the command ends.
/// </summary>
public sealed class CollapsingLog : TextWriter
{
	readonly TextWriter m_Out;
	readonly Dictionary<string, int> m_Repeats = new Dictionary<string, int>();
	readonly List<string> m_Order = new List<string>();

	public CollapsingLog(TextWriter output)
	{
		m_Out = output;
	}

	public override System.Text.Encoding Encoding
	{
		get { return m_Out.Encoding; }
	}

	public override void WriteLine(string value)
	{
		int seen;
		if (m_Repeats.TryGetValue(value, out seen))
		{
			m_Repeats[value] = seen + 1;
			return;
		}
		m_Repeats[value] = 0;
		m_Order.Add(value);
		m_Out.WriteLine(value);
	}

	public void EndCommand()
	{
		foreach (string value in m_Order)
		{
			if (m_Repeats[value] > 0)
			{
				m_Out.WriteLine("  (" + m_Repeats[value] + " more times) " + value);
			}
		}
		m_Repeats.Clear();
		m_Order.Clear();
	}
}
