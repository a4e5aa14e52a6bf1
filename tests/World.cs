using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Starts the game as the host does, on a PlayerPrefs file of the test's own, and keeps what it prints.</summary>
public class World : IDisposable
{
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	public readonly List<string> Printed = new List<string>();

	public World()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Sim.Output = Printed.Add;
	}

	/// <summary>A new start of the host: the saved file is read again and "init" is loaded.</summary>
	public World Boot() { Printed.Clear(); Shell.Boot(); return this; }

	public void Play(params string[] lines) { foreach (var line in lines) Shell.Run(line); }

	public bool Saw(string text) { return Printed.Exists(l => l.Contains(text)); }

	public void Dispose() { File.Delete(PrefsFile); Sim.Output = Console.WriteLine; }
}
