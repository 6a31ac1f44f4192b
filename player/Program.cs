using System;
using UnityEngine;

// The start: builds scene 0 as Unity would load it, then runs the typed commands of standard input.
public static class Program
{
	public static void Main()
	{
		Host.sceneLoader = Scenes.Load;
		Host.LoadLevel(0);
		Host.Frame();
		string line;
		while ((line = Console.In.ReadLine()) != null && Commands.Run(line)) { }
		Host.Quit();
	}
}
