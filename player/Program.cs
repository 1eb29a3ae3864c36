// dotnet run --project player [-- --save FOLDER] [--screen WIDTHxHEIGHT]: starts the game and reads commands, one a line.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		string save = Path.Combine(Path.GetTempPath(), "catcher-save");
		int i = Array.IndexOf(args, "--save");
		if (i >= 0 && i + 1 < args.Length) save = args[i + 1];
		// The device's screen, 640x1136 unless given.
		i = Array.IndexOf(args, "--screen");
		string[] size = i >= 0 && i + 1 < args.Length ? args[i + 1].Split('x') : new[] { "640", "1136" };
		PlayerHost.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
		Player.Start(save);
		string line;
		while ((line = Console.ReadLine()) != null && Player.Run(line)) { }
	}
}
