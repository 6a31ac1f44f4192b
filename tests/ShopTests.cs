/*
 * Each test seeds a saved game through PlayerPrefs with Begin and enters the play scene. It then
 * drives the scene with scripted press, tap, wait and show commands. It checks item states, cargo
 * money, fruit and vibranium, and the tree's plusAvr rate. Prices are read back from how far the
 * balances fall. A refused action must raise the matching localized notice, and the test then
 * checks that the balance or state stayed put. Begin can be called again inside a test to start
 * over on a fresh save.
 */
using ItemShop;
using UnityEngine;
using Xunit;

// The item shop, the tree's level, the tree lab, the UFO machines, the vibranium changer.
public class ShopTests
{
	// a saved game with these values, entered at scene 2
	static void Begin(int height, int level, ulong money, ulong vib, string fruits = "", string items = null)
	{
		// The save handle from the title scene is kept, so the second Game.Start enters scene 2 on
		// that same save once the preferences below are written.
		string save = Game.Start(0);
		PlayerPrefs.SetInt("TreeHeight", height);
		PlayerPrefs.SetInt("TreeLevel", level);
		// Money and vibranium are stored as decimal strings, since a ulong does not fit
		// PlayerPrefs' int keys; "" + money formats the number.
		PlayerPrefs.SetString("Money", "" + money);
		PlayerPrefs.SetString("Vibranium", "" + vib);
		PlayerPrefs.SetString("Fruits", fruits);
		// A null items argument leaves the ItemStates key untouched.
		if (items != null) PlayerPrefs.SetString("ItemStates", items);
		// Save writes the keys out before the scene that reads them is started.
		PlayerPrefs.Save();
		Game.Start(2, save);
		// One second lets the scene's start-up run before the test acts.
		Game.Run("wait 1");
	}

	static void AssertNotice(string id)
	{
		// A notice counts only when its text equals the localized string for id and its panel is
		// showing.
		Assert.Equal(Lang.Instance.getString(id), Notice.Instance.text.text);
		Assert.True(Notice.Instance.panel.activeSelf);
	}

	[Fact]
	public void SuitIsUnlockedBoughtAndEquipped()
	{
		// Unlocking takes money and buying takes fruit. Money falls from 1000 to 800, so the suit2
		// unlock costs 200. fruit1 falls from 40 to 10, so the buy costs 30.
		Begin(1, 1, 1000, 0, "fruit1:40;");
		Assert.Equal(ITEMSTATE.USE, Shop.Instance.getItemState("suit1"));
		Game.Run("press PanelManager openSuit", "press suit2 unlock");
		Assert.Equal(800uL, Cargo.Instance.Money);
		Assert.Equal(ITEMSTATE.UNLOCK, Shop.Instance.getItemState("suit2"));
		Game.Run("press suit2 buy");
		Assert.Equal(10, Cargo.Instance.curLoaded("fruit1"));
		Assert.Equal(ITEMSTATE.USE, Shop.Instance.getItemState("suit2"));
		Assert.Equal("suit2", Cheolsu.Instance.curBody.name);
		Assert.Contains("panel_Suit/curpower: 1", Game.Run("show panel_Suit"));
		Game.Run("wait 2");
		// Precision 0 compares after rounding to whole numbers, so plusAvr must round to the
		// suit's power of 1.
		Assert.Equal(1f, Tree.Instance.plusAvr, 0);
		// Switching back to suit1 turns suit2 from USE into OWN, so it stays bought but is no
		// longer worn.
		Game.Run("press suit1 use");
		Assert.Equal("suit1", Cheolsu.Instance.curid);
		Assert.Equal(ITEMSTATE.OWN, Shop.Instance.getItemState("suit2"));
	}

	[Fact]
	public void PumpAndNozzleHitTheTreeFromThreeKm()
	{
		// At height 3 the starting gear gives a plusAvr near 2. After the upgrades, the pump's
		// power of 9 shows both as plusAvr and as the panel's total.
		Begin(3, 1, 1000, 0, "fruit1:100;fruit2:10;");
		Game.Run("wait 2");
		Assert.Equal(2f, Tree.Instance.plusAvr, 0);
		Game.Run("press PanelManager openPump", "press pump2 unlock", "press pump2 buy",
			"press PanelManager openNozzle", "press nozzle2 unlock", "press nozzle2 buy");
		// The two unlocks and two buys together take 700 of the 1000.
		Assert.Equal(300uL, Cargo.Instance.Money);
		Assert.Equal(9f, pump.Instance.curPower);
		Assert.Equal("nozzle2(Clone)", pump.Instance.GetComponent<setNozzleOnField>().curNozzle.name);
		Game.Run("wait 2");
		Assert.Equal(9f, Tree.Instance.plusAvr, 0);
		Assert.Contains("label_totalPower: 9", Game.Run("show panel_Pump"));
	}

	[Fact]
	public void NextCargoRaisesTheCapacity()
	{
		Begin(1, 1, 300, 0, "fruit1:50;");
		Game.Run("press PanelManager openShopOfCargo", "wait 0.1");
		// cargo3 stays hidden until cargo2 is in use, and it shows only after a short wait once it
		// is.
		Assert.False(Commands.Find("cargo3/obj").activeSelf);
		Game.Run("press cargo2 unlock", "press cargo2 buy");
		// Buying cargo2 sets the capacity to 300 and places a cargo2 clone as the first child of
		// the field position.
		Assert.Equal(300uL, Cargo.Instance.MaxCapacity);
		Assert.Equal("cargo2", Cargo.Instance.id);
		Assert.Equal("cargo2(Clone)", Commands.Find("SetCargoOnField/position").transform.GetChild(0).name);
		Game.Run("wait 0.1");
		Assert.True(Commands.Find("cargo3/obj").activeSelf);
	}

	[Fact]
	public void ShopRefusesWhatItsStateOrTheCargoDoesNotAllow()
	{
		// a full cargo, so that the tree's apples are lost and it stays one fruit short of the suit
		Begin(1, 1, 199, 0, "fruit1:29;fruit2:71;");
		// While suit2 is still LOCK, buy answers noFruit and the state does not move.
		Game.Run("press PanelManager openSuit", "press suit2 buy");
		AssertNotice("noFruit");
		Assert.Equal(ITEMSTATE.LOCK, Shop.Instance.getItemState("suit2"));
		// 199 is one short of the 200 unlock price, so the unlock is refused and no money leaves.
		Game.Run("wait 2", "press suit2 unlock");
		AssertNotice("noMoney");
		Assert.Equal(199uL, Cargo.Instance.Money);
		Cargo.Instance.increaseMoney(1);
		// With exactly 200 the first unlock goes through and empties the money. The second unlock
		// then meets 0 money and shows noMoney again.
		Game.Run("press suit2 unlock", "wait 2", "press suit2 unlock");
		AssertNotice("noMoney");
		Assert.Equal(0uL, Cargo.Instance.Money);
		// The buy still needs 30 fruit1 against 29, so the body stays suit1 and the fruit count is
		// untouched.
		Game.Run("press suit2 use", "press suit2 buy");
		AssertNotice("noFruit");
		Assert.Equal(ITEMSTATE.UNLOCK, Shop.Instance.getItemState("suit2"));
		Assert.Equal("suit1", Cheolsu.Instance.curid);
		Assert.Equal(29, Cargo.Instance.curLoaded("fruit1"));
	}

	[Fact]
	public void TreeLevelsUpForMoneyUntilNine()
	{
		// 1500 pays the 1000 for level 2, leaving 500, which is too little for the next level.
		Begin(1, 1, 1500, 0);
		Game.Run("press PanelManager openShopOfTree", "press panel_Tree LevelUpTree", "wait 1");
		Assert.Equal(2, Tree.Instance.CurLevel);
		Assert.Equal(500uL, Cargo.Instance.Money);
		Assert.Equal(ITEMSTATE.USE, Shop.Instance.getItemState("tree2"));
		Assert.IsType<Tree2>(TreeVisibleManager.Instance.getCurTreeChild());
		Game.Run("press panel_Tree LevelUpTree", "wait 1");
		AssertNotice("noMoney");
		Assert.Equal(2, Tree.Instance.CurLevel);

		// A second Begin starts over at level 8 with 20000000000, so the level 9 price of
		// 10000000000 is read from what is left.
		Begin(1, 8, 20000000000, 0);
		Game.Run("press PanelManager openShopOfTree");
		// The tree lab's lock object shows below level 9 and disappears when the tree reaches it.
		Assert.True(Commands.Find("treelabLock/lockobj").activeSelf);
		Game.Run("press panel_Tree LevelUpTree", "wait 1");
		Assert.Equal(9, Tree.Instance.CurLevel);
		Assert.False(Commands.Find("treelabLock/lockobj").activeSelf);
		// At level 9 the cost label reads MAX, and a further level-up changes neither the level
		// nor the money.
		Assert.Contains("label_cost: MAX", Game.Run("press panel_Tree LevelUpTree", "wait 1", "show panel_Tree"));
		Assert.Equal(9, Tree.Instance.CurLevel);
		Assert.Equal(10000000000uL, Cargo.Instance.Money);
	}

	[Fact]
	public void TreeLabSellsSpecialTreesForVibraniumAtLevelNine()
	{
		// At level 8, 5000 vibranium still gets VibNotEnough for tree11, although the next Begin
		// shows its price to be 3000.
		Begin(1, 8, 0, 5000);
		Game.Run("press PanelManager openTreeLab", "press tree11 buy");
		AssertNotice("VibNotEnough");
		Begin(5, 9, 0, 4500);
		Game.Run("press PanelManager openTreeLab", "press tree11 buy");
		// 4500 minus 3000 leaves 1500. tree11 becomes the tree in use and sets the birds' money
		// multiplier to 1000.
		Assert.Equal(1500uL, Cargo.Instance.Vibranium);
		Assert.Equal("tree11", Shop.Instance.getCurUseTree());
		Assert.IsType<tree11>(TreeVisibleManager.Instance.getCurTreeChild());
		Assert.Equal(1000uL, birdManager.Instance.MultiMoneyAmount);
		Assert.Contains("text_title: " + Lang.Instance.getString("tree11"), Game.Run("show penel_treelab"));
		Game.Run("press tree12 buy");
		AssertNotice("VibNotEnough");
		// tree10 costs 1000, taking vibranium from 1500 to 500, and once in use it drops the
		// multiplier to 1.
		Game.Run("press tree10 buy", "press tree10 use");
		Assert.Equal(500uL, Cargo.Instance.Vibranium);
		Assert.Equal(1uL, birdManager.Instance.MultiMoneyAmount);
		// With the multiplier at 1, a tap at 0 2 brings the money from 0 to 5.
		Game.Run("wait 1", "tap 0 2");
		Assert.Equal(5uL, Cargo.Instance.Money);
		Game.Run("press PanelManager openTreeLab", "press tree11 use");
		Assert.Equal(1000uL, birdManager.Instance.MultiMoneyAmount);
	}

	[Fact]
	public void UfoMachinesLevelUpForVibraniumAndWork()
	{
		// Height 40 with 3200 vibranium: the first license level costs 2000, leaving 1200.
		Begin(40, 1, 0, 3200, "fruit1:10;");
		Game.Run("press PanelManager openPanelUFO", "press ufoitem_panel_license LevelUp");
		Assert.Equal(1200uL, Cargo.Instance.Vibranium);
		// The page then asks 2100 for the next level, which the 1200 left cannot pay, so the
		// second press keeps level 1.
		string shown = Game.Run("wait 0.1", "show ufoitem_panel_license");
		Assert.Contains("level: Level:1", shown);
		Assert.Contains("power: x2", shown);
		Assert.Contains("Vibranium: 2100", shown);
		Game.Run("press ufoitem_panel_license LevelUp");
		Assert.Equal(1, license.Instance.Level);
		Assert.True(license.Instance.body.activeSelf);
		// the tree's apples add to the 10 fruit in the cargo meanwhile
		int sold = Cargo.Instance.curLoaded("fruit1");
		// With the license at x2, selling pays the loaded count times 2 times the fruit's
		// exchangeRate record, cut to a ulong.
		Cargo.Instance.Sell("fruit1");
		Assert.Equal((ulong)(sold * 2 * float.Parse("" + DataBase.Instance.getRecord("fruit1")["exchangeRate"])), Cargo.Instance.Money);

		// Together the three level-ups use up exactly the 1200 left.
		Game.Run("press ufoitem_panel_timemachine LevelUp", "press ufoitem_panel_amplifier LevelUp", "press ufoitem_panel_vibraniumSensor LevelUp");
		Assert.Equal(0uL, Cargo.Instance.Vibranium);
		Assert.Contains("Vibranium: MaxLevel", Game.Run("wait 0.1", "show ufoitem_panel_vibraniumSensor"));
		// With the amplifier tapped, plusAvr rounds to 10.
		Game.Run("tap amplifier", "wait 2");
		Assert.Equal(10f, Tree.Instance.plusAvr, 0);
		// The first tap leaves the time scale at 1. After 180 s a tap doubles it, and 50 s later
		// it is back to 1.
		Game.Run("tap timeMachine");
		Assert.Equal(1f, Time.timeScale);
		Game.Run("wait 180", "tap timeMachine");
		Assert.Equal(2f, Time.timeScale);
		Game.Run("wait 50");
		Assert.Equal(1f, Time.timeScale);

		// the birds bring no more chests of their own, and the sensor lets go of the last one it found (15 s);
		// then a bird brings a gold chest to 30 km, as the birds' loop places one
		birdManager.Instance.StopAllCoroutines();
		Game.Run("wait 15");
		// setbird_vibranium is looked up through Host.FindMethod and invoked by reflection for a
		// bird2 at 30 km, with 2 as the last argument.
		Host.FindMethod(typeof(birdManager), "setbird_vibranium", 3).Invoke(birdManager.Instance, new object[] { "bird2", 30, 2 });
		birdManager.Instance.StartCoroutine("goldchestAppearCallback", 30);
		// Tapping the detector after the chest is placed must move the camera to the y for height
		// 30, compared at one decimal place.
		Game.Run("wait 9", "tap vibDetector", "wait 2");
		Assert.Equal(TreeVisibleManager.Instance.height2y(30), Camera.main.transform.position.y, 1);
	}

	[Fact]
	public void VibChangerTurnsVibraniumIntoFruitWhileTheCargoHoldsIt()
	{
		// The items string puts cargo5 in use from the start.
		Begin(1, 1, 0, 100, "", "cargo5:USE;");
		// A fruit5 change takes 50 of the 100 vibranium and loads 8000 fruit5.
		Game.Run("press PanelManager openVibChanger", "press panel_vibChange/fruit5 change");
		Assert.Equal(50uL, Cargo.Instance.Vibranium);
		Assert.Equal(8000, Cargo.Instance.curLoaded("fruit5"));
		// With 50 vibranium still left, a second fruit5 change and a fruit19 change both get
		// fullOrVibNotEnough. Vibranium and the total load stay as they were.
		Game.Run("press panel_vibChange/fruit5 change");
		AssertNotice("fullOrVibNotEnough");
		Game.Run("press panel_vibChange/fruit19 change");
		AssertNotice("fullOrVibNotEnough");
		Assert.Equal(50uL, Cargo.Instance.Vibranium);
		Assert.Equal(8000, Cargo.Instance.curTotalLoaded());
	}
}
