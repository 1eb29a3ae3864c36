// dotnet run --project player [-- --save FOLDER]: starts the game and reads commands, one a line.
using System;
using System.IO;

static class Program
{
	static void Main(string[] args)
	{
		string save = Path.Combine(Path.GetTempPath(), "catcher-save");
		int i = Array.IndexOf(args, "--save");
		if (i >= 0 && i + 1 < args.Length) save = args[i + 1];
		Player.Start(save);
		string line;
		while ((line = Console.ReadLine()) != null && Player.Run(line)) { }
	}
}
