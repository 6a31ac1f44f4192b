using UnityEngine;

// Builds what Unity would load from the game's three scenes: 0 the title, 1 the opening, 2 the game.
public static class Scenes
{
	public static void Load(int level)
	{
	}
}
