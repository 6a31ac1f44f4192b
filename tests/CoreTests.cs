/*
 * Checks the core rules by starting the game with Game.Start, feeding it typed commands through
 * Game.Run and asserting on the singletons (Tree, Cargo, PlayerPrefs) and on what the "show"
 * commands print. Each test begins with Game.Start, which resets the host and uses a fresh save
 * folder unless it is given one. A second Game.Start on the returned folder acts as a restart that
 * loads the earlier save. NoticeTests also checks that standard error stays empty over long runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Save and load, growing the tree, fruit, selling, the tutorial, developer keys.
public class CoreTests
{
	/// <summary>
	/// Builds count copies of one tap command. The tests expect "tap 0 1" to hit the tree for one
	/// HP, and 45 such taps to carry a new tree from 1 km to 2 km.
	/// </summary>
	static string[] taps(int count) { return Enumerable.Repeat("tap 0 1", count).ToArray(); }

	[Fact]
	public void SaveBringsTheGameBackAfterARestart()
	{
		string save = Game.Start();
		// The 45 taps take the 1 km tree's 45 HP to 0, so it reaches 2 km with 75 HP. The next tap
		// leaves 74, which the restart must bring back.
		Game.Run(taps(45));
		Game.Run("press cheatKey Increase", "tap 0 1", "wait 2", "press FileManager Save");
		ulong money = Cargo.Instance.Money;
		float playtime = PlayTimeSave.Instance.playtime;
		// Restarting on the same folder loads the save, so every value asserted below has come
		// back through it.
		Game.Start(2, save);
		Assert.Equal(2, Tree.Instance.CurHeight);
		Assert.Equal(74.0, Tree.Instance.CurHP);
		Assert.Equal(money, Cargo.Instance.Money);
		Assert.Equal(100000uL, Cargo.Instance.Vibranium);
		Assert.True(Cargo.Instance.curLoaded("fruit1") >= 1000000);
		// Play time may have grown by at most 0.1 s across the restart.
		Assert.InRange(PlayTimeSave.Instance.playtime, playtime, playtime + 0.1f);
		Assert.Equal(ItemShop.ITEMSTATE.USE, ItemShop.Shop.Instance.getItemState("suit1"));
	}

	[Fact]
	public void AutoSaveSavesPastThreeKmWithItsNotice()
	{
		Game.Start();
		// At 3 km no save notice may appear even after 11 s. At 4 km one must appear within 30 s,
		// and the saved height must be at least 4 and at most the current height.
		Tree.Instance.init(3, 1, -1f);
		Assert.DoesNotContain("Auto saved.", Game.Run("wait 11", "show Notice"));
		Tree.Instance.init(4, 1, -1f);
		Assert.Contains("Auto saved.", Game.Run("wait 30", "show Notice"));
		Assert.InRange(PlayerPrefs.GetInt("TreeHeight"), 4, Tree.Instance.CurHeight);
	}

	[Fact]
	public void TapsOnTheTreeGrowItAndTapsOnTheSkyDoNot()
	{
		Game.Start();
		// A tap off the tree at (5, 5) leaves the starting 45 HP untouched. The 44 taps after it
		// bring the HP to 1, one HP each.
		Game.Run("tap 5 5");
		Assert.Equal(45.0, Tree.Instance.CurHP);
		Game.Run(taps(44));
		Assert.Equal(1.0, Tree.Instance.CurHP);
		// The 45th tap on the tree tips it to 2 km and resets its HP to 75.
		Assert.Contains("ui_TreeHit/km: 2Km", Game.Run("tap 0 1", "show ui_TreeHit"));
		Assert.Equal(75.0, Tree.Instance.CurHP);
	}

	[Fact]
	public void EveryTenthKmIsAnnouncedAndTheTreeStopsAt140BeforeThePrince()
	{
		Game.Start();
		Tree.Instance.init(9, 1, 1f);
		// One tap at 9 km lifts the tree to 10 km, and that height's notice is expected.
		Assert.Contains("Notice/panel/text: 10KM !!!!!", Game.Run("tap 0 1", "show Notice"));
		Tree.Instance.init(140, 1, 1f);
		// At 140 km a tap changes neither the height nor the HP.
		Game.Run("tap 0 1");
		Assert.Equal(140, Tree.Instance.CurHeight);
		Assert.Equal(1.0, Tree.Instance.CurHP);
	}

	[Fact]
	public void FruitRipensIntoTheCargoUpToItsCapacity()
	{
		Game.Start();
		Game.Run("wait 60");
		int loaded = Cargo.Instance.curLoaded("fruit1");
		Assert.True(loaded > 0);
		// The cargo holds 100 in total (100 loaded reads 100% below), so the loaded count is also
		// the percentage shown on the signal.
		Assert.Contains("signal/text: " + loaded + "%", Game.Run("show signal"));
		Assert.Contains("ui_prefabFruit/label: " + loaded, Game.Run("show ui_prefabFruit"));
		// Fills the cargo to exactly 100. Ten more seconds of ripening must not push it past that.
		Cargo.Instance.LoadForce("fruit1", 100 - Cargo.Instance.curTotalLoaded());
		Game.Run("wait 10");
		Assert.Equal(100, Cargo.Instance.curTotalLoaded());
		Assert.Contains("signal/text: 100%", Game.Run("show signal"));
	}

	[Fact]
	public void SellingPaysCountTimesRateAndAFruitYouLackChangesNothing()
	{
		Game.Start();
		Game.Run("wait 1", "press tutorial t3Click");
		Cargo.Instance.LoadForce("fruit3", 10);
		Game.Run("press PanelManager openCargo");
		Assert.Contains("panel_cargo/fruit3/label_amount: 10", Game.Run("show panel_cargo"));
		Game.Run("press panel_cargo/fruit3 Sell");
		Assert.Equal(0, Cargo.Instance.curLoaded("fruit3"));
		// The rate is read as text from the database record, so the expected pay follows the data:
		// 10 fruit × exchange rate × license rate, starting from no money.
		ulong rate = ulong.Parse("" + DataBase.Instance.getRecord("fruit3")["exchangeRate"]);
		Assert.Equal(10 * rate * (ulong)license.Instance.getRate(), Cargo.Instance.Money);
		Assert.Contains("TextPoint_Money: " + string.Format("{0:#,##0}", Cargo.Instance.Money), Game.Run("show TextPoint_Money"));
		// No fruit4 is loaded, so this sale must leave the money as it was.
		Game.Run("press panel_cargo/fruit4 Sell");
		Assert.Equal(10 * rate * (ulong)license.Instance.getRate(), Cargo.Instance.Money);
	}

	[Fact]
	public void TutorialCountsDownThenTheClicksShowTheUiAgain()
	{
		Game.Start();
		// GameObject.Find finds no money label while the tutorial runs.
		Assert.False(GameObject.Find("TextPoint_Money") != null);
		Assert.Contains("GOOD", Game.Run("wait 16", "show Notice"));
		// After both tutorial clicks the tutorial object is inactive and the money label can be
		// found again.
		Game.Run("press tutorial t2Click", "press tutorial t3Click");
		Assert.False(Commands.Find("tutorial").activeSelf);
		Assert.True(GameObject.Find("TextPoint_Money") != null);
	}

	[Fact]
	public void DeveloperKeysFillEmptyAndDeleteTheSave()
	{
		Game.Start();
		// Key R with the UFO panel open is expected to give the bird catcher level 1 and show its
		// body.
		Assert.Contains("level: Level:1", Game.Run("wait 1", "press PanelManager openPanelUFO", "key R", "show ufoitem_panel_birdcatcher"));
		Assert.True(birdCatcher.Instance.body.activeInHierarchy);
		Assert.Equal(0uL, Cargo.Instance.Vibranium);
		Game.Run("press cheatKey Increase");
		// Increase sets fixed amounts: 10,000,000,000 money, 100,000 vibranium and 1,000,000
		// fruit, checked here on fruit20.
		Assert.Equal(10000000000uL, Cargo.Instance.Money);
		Assert.Equal(100000uL, Cargo.Instance.Vibranium);
		Assert.Equal(1000000, Cargo.Instance.curLoaded("fruit20"));
		// moneyZero and then Save write 0 money to the save. deleteSave must then remove even that
		// just-saved Money key.
		Game.Run("press cheatKey moneyZero", "press FileManager Save");
		Assert.Equal(0uL, Cargo.Instance.Money);
		Game.Run("press cheatKey deleteSave");
		Assert.False(PlayerPrefs.HasKey("Money"));
	}
}

// Notices and dialogs, and 20 minutes of play with no exception.
public class NoticeTests
{
	[Fact]
	public void PumpDialogOpensAt3KmNoticesHideAndPanelsOpenOneAtATime()
	{
		Game.Start();
		Game.Run("wait 1");
		Tree.Instance.init(2, 1, 1f);
		// The tap lifts the tree from 2 to 3 km, where the pump dialog opens.
		Assert.Contains("panel_dialog/panel/text: Now you can use the pump!", Game.Run("tap 0 1", "show panel_dialog"));
		Game.Run("press panel_dialog close");
		Notice.Instance.Msg_Red("red");
		// A notice stays up for about a second: it is visible after one second and hidden after
		// two.
		Assert.Contains("Notice/panel/text: red", Game.Run("wait 1", "show Notice"));
		Assert.Contains("Notice/panel/text (hidden): red", Game.Run("wait 1", "show Notice"));
		// Opening the suit panel must close the cargo panel opened just before it.
		Game.Run("press PanelManager openCargo", "press PanelManager openSuit");
		Assert.False(PanelManager.Instance.panel_cargo.activeSelf);
		Assert.True(PanelManager.Instance.panel_Suit.activeSelf);
	}

	/// <summary>
	/// Restarts on the given save, runs the lines and returns whatever was written to standard
	/// error. An empty string means nothing, including any exception, was printed there.
	/// </summary>
	static string play(string save, params string[] lines)
	{
		return Game.Errors(() => { Game.Start(2, save); Game.Run(lines); });
	}

	[Fact]
	public void TwentyMinutesOfPlayPrintNoException()
	{
		// A null save gives a fresh folder. The second run plays 1200 s (20 minutes) at 25 km with
		// the developer amounts.
		Assert.Equal("", play(null, "wait 1200"));
		string save = Game.Start();
		PlayerPrefs.SetInt("TreeHeight", 25);
		PlayerPrefs.Save();
		Assert.Equal("", play(save, "press cheatKey Increase", "wait 1200"));
	}
}
