using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

	/// <summary>
	/// A saved game in the PlayerPrefs file, as a later start finds it: the first-boot flags, the tutorial done
	/// (flag 81 = 10), the flags given (number, value) and these items in the bar.
	/// </summary>
	public World Saved(int[] items, params (int no, int value)[] flags)
	{
		var gimmick = new int[87];
		foreach (var no in new[] { 35, 39, 42, 43, 44, 45 }) gimmick[no] = 1;
		gimmick[81] = 10;
		foreach (var f in flags) gimmick[f.no] = f.value;
		PlayerPrefs.SetInt("IS_FIRST_BOOT", 1);
		PlayerPrefs.SetString("gimmickFlag", string.Concat(gimmick.Select(v => v + ",")));
		PlayerPrefs.SetString("itemboxNo", string.Concat(items.Select((v, i) => i + ",")));
		PlayerPrefs.SetString("itemData", string.Concat(items.Select(v => v + ",")));
		PlayerPrefs.SetString("itemDataImage", string.Concat(items.Select(v => "0,")));
		PlayerPrefs.Save();
		return this;
	}

	public void Play(params string[] lines) { foreach (var line in lines) Shell.Run(line); }

	public bool Saw(string text) { return Printed.Exists(l => l.Contains(text)); }

	public void Dispose() { File.Delete(PrefsFile); Sim.Output = Console.WriteLine; }
}
