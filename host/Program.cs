// The start: does Unity's part. It builds each scene in code, loads "init", then plays typed commands from standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Shell.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Shell.Run(line)) break;
		Shell.Quit();
	}
}
