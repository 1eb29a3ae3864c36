using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in a fresh save folder with a fixed Random seed, reading what the player prints.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly string save = Path.Combine(Path.GetTempPath(), "catcher-test-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected PlayerTest()
	{
		Console.SetOut(output);
		UnityEngine.Random.InitState(1);
	}

	protected void Start() { Player.Start(save); }

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines) Player.Run(line);
		return output.ToString().Substring(from);
	}

	/// <summary>A localized string as `show` prints it.</summary>
	protected static string Text(string key) => GameManager.instance.LocalizedString(key).Replace("\n", "\\n");

	public void Dispose()
	{
		Console.SetOut(console);
		PlayerHost.Reset();
		Directory.Delete(save, true);
	}
}
