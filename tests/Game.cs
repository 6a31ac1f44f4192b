using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the player does, in a save folder of its own with a fixed seed, and drives it
// through the player's typed commands; Run returns what the commands printed.
public static class Game
{
	public static string Start(int level = 2, string save = null)
	{
		save = save ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_DATA", save);
		Host.Reset();
		UnityEngine.Random.InitState(1);
		Host.sceneLoader = Scenes.Load;
		Host.LoadLevel(level);
		Host.Frame();
		return save;
	}

	// what the game printed on standard error while it played
	public static string Errors(Action play)
	{
		StringWriter errors = new StringWriter();
		TextWriter was = Console.Error;
		Console.SetError(errors);
		try { play(); }
		finally { Console.SetError(was); }
		return errors.ToString();
	}

	public static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		TextWriter was = Console.Out;
		Console.SetOut(output);
		try { foreach (string line in lines) Commands.Run(line); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}
}
