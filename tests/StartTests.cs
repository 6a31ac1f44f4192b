/*
 * Drives the title scene with scripted commands. A fresh save passes through the opening, scene 1,
 * on its way to the play scene, scene 2. A save with a tree height shows that height on the title
 * and skips the opening. Clearing data resets both. A command sent in the same run as the scene
 * change must log no errors.
 */
using UnityEngine;
using Xunit;

// The title screen and the opening.
public class StartTests
{
	[Fact]
	public void NewSaveGoesFromTitleThroughOpeningToGame()
	{
		Game.Start(0);
		Assert.Contains("mainscreen/text: Touch to start", Game.Run("show mainscreen"));
		Game.Run("press mainscreen gamestart", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		// A tap in the opening moves on to scene 2, where a new tree stands at height 1.
		Game.Run("tap 0 0", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Tree.Instance.CurHeight);
	}

	// the title again, on a save whose tree is 25 km high
	static void startSavedAt25(string save)
	{
		PlayerPrefs.SetInt("TreeHeight", 25);
		PlayerPrefs.Save();
		Game.Start(0, save);
	}

	[Fact]
	public void SavedGameShowsItsHeightAndSkipsTheOpeningUntilCleared()
	{
		string save = Game.Start(0);
		startSavedAt25(save);
		Assert.Contains("mainscreen/text: 25km", Game.Run("show mainscreen"));
		// Clearing data deletes the TreeHeight key, after which the title reads as for a new save.
		Game.Run("press mainscreen clearData");
		Assert.Contains("mainscreen/text: Touch to start", Game.Run("show mainscreen"));
		Assert.False(PlayerPrefs.HasKey("TreeHeight"));
		startSavedAt25(save);
		Game.Run("press mainscreen gamestart", "wait 1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ACommandRightAfterTheSceneChangeFindsEveryStartDone()
	{
		string save = Game.Start(0);
		startSavedAt25(save);
		// Game.Errors must come back empty for the two commands run back to back across the scene
		// change.
		Assert.Equal("", Game.Errors(() => Game.Run("press mainscreen gamestart", "press PanelManager openWormRank true")));
		Assert.True(Commands.Find("penel_wormrace").activeInHierarchy);
	}
}
