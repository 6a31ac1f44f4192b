/*
 * Checks the mini games and sharing. Each test prepares a save at a chosen tree height and
 * butterfly list, restarts on it, and then drives the worm with hold commands whose length sets
 * each jump. The helpers read the notice text and localised strings, so assertions follow the
 * language data. holds pairs each hold with a second of play. Leaderboard, share and URL calls are
 * checked through the lines they print.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The butterflies and the worm, the worm race, the tree ranking, the screenshot and sharing.
public class MiniGameTests
{
	// scene 2 on a save of this height and these butterflies
	static void start(int height, string butterflies = "")
	{
		// The first start only creates the save folder. The prefs written into it take effect at
		// the second start, which loads them, with TreeHP set to what getTreeHP gives for that
		// height.
		string save = Game.Start();
		PlayerPrefs.SetInt("TreeHeight", height);
		PlayerPrefs.SetFloat("TreeHP", (float)Tree.Instance.getTreeHP(height));
		PlayerPrefs.SetString("Butterflies", butterflies);
		PlayerPrefs.Save();
		Game.Start(2, save);
		Game.Run("wait 1");
	}

	static string notice() { return Notice.Instance.text.text; }

	static string lang(string id) { return Lang.Instance.getString(id); }

	static void holds(int count, string seconds)
	{
		// Each hold at (0, 0) lasts the given seconds and is followed by one second of play.
		for (int i = 0; i < count; i++) Game.Run("hold 0 0 " + seconds, "wait 1");
	}

	// the revolution fruit grows and its panel starts the worm
	static Worm wormGame()
	{
		// Within 60 s at 25 km the revolution fruit grows, as its notice shows.
		Game.Run("wait 60");
		Assert.Equal(lang("revolutionfruitGrow"), notice());
		Game.Run("tap " + butterflyManager.Instance.currentFruit.name);
		Assert.True(PanelManager.Instance.panel_RevolutionFruit.activeSelf);
		Game.Run("press panel_RevolutionFruit GameStart", "wait 3");
		// Null if no worm was started.
		return Object.FindObjectOfType<Worm>();
	}

	[Fact]
	public void WormReachesTheFruitAndItsButterflyHitsTheTree()
	{
		start(25);
		Assert.NotNull(wormGame());
		string fruit = butterflyManager.Instance.getCurrentFruitId();
		// Makes up to 40 jumps of 0.4 s, stopping as soon as a butterfly joins. Any revive offer
		// is taken with the ad button.
		for (int i = 0; i < 40 && butterflyManager.Instance.list_current.Count == 0; i++)
		{
			if (PanelManager.Instance.panel_WormAlive.activeSelf) Game.Run("press panel_WormAlive PlayAds", "wait 1");
			holds(1, "0.4");
		}
		Assert.Single(butterflyManager.Instance.list_current);
		// The new butterfly's id is the fruit id with "_fruit" removed, and the fruit is gone.
		Assert.Equal(fruit.Replace("_fruit", ""), butterflyManager.Instance.list_current[0].id);
		Assert.Null(butterflyManager.Instance.currentFruit);
		// crows perched on the tree heal it: tapped, they fly off; the pump keeps hitting it
		foreach (crow c in Object.FindObjectsOfType<crow>()) c.SendMessage("OnClick");
		double hp = Tree.Instance.CurHP;
		Game.Run("wait 1");
		// After one second the HP must be down by at least the pump's power plus 2.
		Assert.True(Tree.Instance.CurHP <= hp - pump.Instance.curPower - 2);
	}

	[Fact]
	public void WormChargeDecidesTheJumpAndTheFruitClockWaits()
	{
		start(25);
		Worm worm = wormGame();
		float clock = butterflyManager.Instance.remainTime_fruit, y = worm.transform.position.y;
		holds(1, "0.4");
		// A 0.4 s hold jumps one interval, and a 0.3 s hold jumps 1.3 intervals.
		Assert.Equal(y + worm.getInterval(), worm.transform.position.y, 3);
		holds(1, "0.3");
		Assert.Equal(y + worm.getInterval() * 1.3f, worm.transform.position.y, 3);
		holds(3, "0.4");
		// The fruit clock does not run while the worm plays.
		Assert.Equal(clock, butterflyManager.Instance.remainTime_fruit);
		// a failed jump after five jumps offers a revive for an ad; one within five of it does not
		Game.Run("tap 0 0", "wait 2");
		Assert.Contains("Km " + lang("remain"), Game.Run("show panel_WormAlive"));
		Game.Run("press panel_WormAlive PlayAds", "wait 1");
		Assert.False(PanelManager.Instance.panel_WormAlive.activeSelf);
		Assert.False(worm.ani.GetBool("die"));
		Game.Run("tap 0 0", "wait 2");
		// The second failure comes with no jump after the revive, so there is no offer: the worm
		// is gone, the fruit is back and its clock runs again.
		Assert.False(PanelManager.Instance.panel_WormAlive.activeSelf);
		Assert.Null(Object.FindObjectOfType<Worm>());
		Assert.NotNull(butterflyManager.Instance.currentFruit);
		Assert.True(butterflyManager.Instance.remainTime_fruit < clock);
	}

	// as a save holds them
	static string butterflies(string id, int count)
	{
		// Each entry is the struct's string form followed by ";", repeated count times.
		return string.Concat(Enumerable.Repeat(new struct_string_float(id, 9f) + ";", count));
	}

	[Fact]
	public void ButterfliesMergeInPairsFromFifty()
	{
		// Gives 51 butterflies. Merging turns the 50 butterfly1 into 25 butterfly2, leaving 25 + 1
		// = 26.
		start(25, butterflies("butterfly1", 50) + butterflies("butterfly8", 1));
		Assert.Contains("penel_butterfly/text_amount: 51", Game.Run("tap butterfly1(Clone)", "show penel_butterfly"));
		Game.Run("press penel_butterfly mergeButterfly");
		Assert.Equal(lang("mergeButterfly_mergeSuc"), notice());
		Assert.Equal(26, butterflyManager.Instance.getcurButterflyCount());
		Assert.Equal(25, butterflyManager.Instance.list_current.FindAll(b => b.id == "butterfly2").Count);
		// 25 butterfly2 are too few to merge, so nothing changes.
		Game.Run("wait 1", "tap butterfly2(Clone)", "press penel_butterfly mergeButterfly");
		Assert.Equal(lang("ButteflyNotEnough"), notice());
		Assert.Equal(26, butterflyManager.Instance.getcurButterflyCount());
		// butterfly8 cannot be merged even with 50 of them.
		start(25, butterflies("butterfly8", 50));
		Game.Run("tap butterfly8(Clone)", "press penel_butterfly mergeButterfly");
		Assert.Equal(lang("mergeButterfly_notwork"), notice());
		Assert.Equal(50, butterflyManager.Instance.getcurButterflyCount());
	}

	// the ranking panel offers the race 60 s after the last
	static Worm_race race()
	{
		// The ranking panel is opened with true. Sixty seconds later gameStart starts the race,
		// and 3 s after that the worm exists.
		Game.Run("press PanelManager openWormRank true", "wait 60", "press penel_wormrace gameStart", "wait 3");
		return Object.FindObjectOfType<Worm_race>();
	}

	[Fact]
	public void WormRaceToTheTopIsReportedAndRanked()
	{
		start(25);
		Assert.NotNull(race());
		// empty boards answer once each
		int answers = 0;
		// With the boards empty, each callback must still run once, 3 answers in all.
		PlaygamesLeaderManager.Instance.readData_worm((list, me) => answers++, (list, me) => answers++);
		PlaygamesLeaderManager.Instance.readData_Tree((list, me) => answers++);
		Assert.Equal(3, answers);
		holds(26, "0.2");
		// 26 jumps of 0.2 s give a score of 26 km, ranked first on the total board.
		Assert.Equal(26, WormRaceManager.Instance.highScore);
		string ranks = Game.Run("show penel_wormrace");
		Assert.Contains("penel_wormrace/today/myscore: 26Km", ranks);
		Assert.Contains("penel_wormrace/total/myrank: 1", ranks);
	}

	[Fact]
	public void WormRaceRevivesWhileLivesLastAndPaysTheReward()
	{
		start(40);
		Worm_race worm = race();
		float y = worm.transform.position.y;
		holds(1, "0.2");
		holds(1, "0.15");
		// A 0.2 s hold followed by a 0.15 s hold moves 1.3 intervals in all.
		Assert.Equal(y + 1.3f * worm.getInterval(), worm.transform.position.y, 3);
		// Three lives, shown as x3, x2 and x1 before each ad revive.
		for (int life = 3; life > 0; life--)
		{
			Game.Run("tap 0 0", "wait 2");
			Assert.Contains("panel_WormAlive_race/life: x" + life, Game.Run("show panel_WormAlive_race"));
			Game.Run("press panel_WormAlive_race PlayAds", "wait 1");
		}
		Game.Run("tap 0 0", "wait 2");
		Assert.False(PanelManager.Instance.panel_WormAlive_race.activeSelf);
		Assert.Null(Object.FindObjectOfType<Worm_race>());
		// The fourth failure ends the race with no panel and no score.
		Assert.Equal(0, WormRaceManager.Instance.highScore);

		worm = race();
		holds(30, "0.2");
		Game.Run("tap 0 0", "wait 2");
		// After 30 jumps and a failure, the worm's y converts back to 31 km. Pressing ok pays 2
		// vibranium, records 31 and reopens the ranking panel.
		int height = TreeVisibleManager.Instance.y2Height(worm.transform.position.y);
		Assert.Equal(31, height);
		ulong vibranium = Cargo.Instance.Vibranium;
		Game.Run("press panel_WormAlive_race ok", "wait 1");
		Assert.Equal(vibranium + 2, Cargo.Instance.Vibranium);
		Assert.Equal(31, WormRaceManager.Instance.highScore);
		Assert.True(PanelManager.Instance.penel_wormrace.activeSelf);
	}

	[Fact]
	public void TreeRankingReportsTheHeight()
	{
		start(25);
		string ranks = Game.Run("press PanelManager openTreeRank", "wait 1", "show penel_treerace");
		// The total board shows 25 km at rank 1, and opening the ranking completes quest33.
		Assert.Contains("penel_treerace/scorePanel_total/myscore: 25Km", ranks);
		Assert.Contains("penel_treerace/scorePanel_total/myrank: 1", ranks);
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest33"));
	}

	[Fact]
	public void ScreenshotIsSharedWithTheHeight()
	{
		start(25);
		Assert.True(Object.FindObjectOfType<screenshot>().body.activeSelf);
		Game.Run("press screenshot Shot", "wait 1");
		// The shot is written to the temporary cache as "shared img.png".
		string png = Path.Combine(Application.temporaryCachePath, "shared img.png");
		Assert.True(File.Exists(png));
		Assert.True(PanelManager.Instance.panel_ScreenShot.activeSelf);
		// Sharing prints the file with 25Km as subject and text and then closes the panel. Sharing
		// the app completes quest18, and rating opens a market URL 3 s later, completing quest8.
		Assert.Contains("files=" + png + " subject=25Km text=25Km", Game.Run("press screenshot Share"));
		Assert.False(PanelManager.Instance.panel_ScreenShot.activeSelf);
		Assert.Contains("adsimgads_en.png", Game.Run("press QuestCenter ShareApp"));
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest18"));
		Assert.Contains("OpenURL market://", Game.Run("press QuestCenter RateApp", "wait 3"));
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest8"));
	}

	[Fact]
	public void SharingQuestsWaitForTheirHeightAndShareOnce()
	{
		start(15);
		Assert.True(Object.FindObjectOfType<screenshot>().body.activeSelf);
		// Below 20 km the 20 km share fails with a FAIL notice.
		Game.Run("press QuestCenter ShareApp20km");
		Assert.Equal("FAIL", notice());
		// Rating at 15 km leaves quest8 not done.
		Game.Run("wait 2", "press QuestCenter RateApp", "wait 3");
		Assert.Equal(QuestCenter.qState.none, QuestCenter.Instance.getState("quest8"));
		Assert.Contains("NativeShare", Game.Run("press QuestCenter ShareApp"));
		// The app is shared only once: a second press prints no NativeShare line.
		Assert.DoesNotContain("NativeShare", Game.Run("press QuestCenter ShareApp"));
		start(5);
		// At 5 km the screenshot body is hidden, and the app share fails, leaving quest18 not
		// done.
		Assert.False(Object.FindObjectOfType<screenshot>().body.activeSelf);
		Game.Run("press QuestCenter ShareApp");
		Assert.Equal("FAIL", notice());
		Assert.Equal(QuestCenter.qState.none, QuestCenter.Instance.getState("quest18"));
	}
}
