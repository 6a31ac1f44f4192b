/*
 * Each test starts a plain game, often sets the tree up through Tree.init, then waits in game time
 * for sky objects to appear. It taps those objects at their world position, or drives the UFO
 * machines and reward panels, and checks money, vibranium, quest states and notices. The helpers
 * turn components into tap coordinates, poll for a lone perched bird and read the notice text.
 * Timers of clouds, ads, the aurora and the machines run on these waits, so several asserts hang
 * on the total time waited. The purchase test swaps a fake store into the shared Purchaser and
 * puts null back when it ends.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Birds with chests and the crow, the bird catcher, clouds, the cloud machine and the aurora,
// the rewarded ad boxes, the vibranium store.
public class SkyTests
{
	static string at(Component c)
	{
		Vector3 p = c.transform.position;
		// Invariant culture writes a dot as the decimal point whatever the machine's locale,
		// giving the x y pair used in tap commands.
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
	}

	// a bird of the pool sitting on the tree with no other bird under the finger, waiting up to S seconds for one
	static bird perched(Func<bird, bool> kind, float seconds = 600f)
	{
		// Checks run at 0, 5, 10 s and so on, so the default 600 s allows 120 looks; null comes
		// back if no bird fits.
		for (float t = 0f; t < seconds; t += 5f)
		{
			bird[] birds = UnityEngine.Object.FindObjectsOfType<bird>();
			foreach (bird b in birds)
				if (b.state == bird.birdState.stay && kind(b) && Array.TrueForAll(birds, o => o == b || (o.transform.position - b.transform.position).magnitude > 1f)) return b;
			Game.Run("wait 5");
		}
		return null;
	}

	// the UFO panel and one of its machines' pages, as their buttons open them
	static void openUfo(string page)
	{
		Game.Run("press PanelManager openPanelUFO");
		// SendMessage calls a method named open on the page object's components.
		Commands.Find(page).SendMessage("open");
	}

	/// <summary>
	/// A hidden notice panel reads as empty, so leftover text from an earlier notice does not
	/// count.
	/// </summary>
	static string notice() { return Notice.Instance.panel.activeSelf ? Notice.Instance.text.text : ""; }

	[Fact]
	public void TappedBirdsChestPaysMoneyOrVibraniumAndCompletesItsQuest()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		bird wooden = perched(b => b.woodchest.activeSelf && b.money > 0);
		// The first click on the chest panel completes quest9 without paying. The second click
		// pays the value shown and closes the panel.
		Game.Run("tap " + at(wooden), "press panel_chest click");
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest9"));
		Assert.Equal(0uL, Cargo.Instance.Money);
		string paid = PanelManager.Instance.panel_chest.GetComponent<panel_chest>().label_value.text;
		Game.Run("press panel_chest click");
		Assert.Equal(ulong.Parse(paid), Cargo.Instance.Money);
		Assert.False(PanelManager.Instance.panel_chest.activeSelf);

		// For a gold chest, quest11 completes only on the second click, which adds 2 vibranium.
		Game.Run("tap " + at(perched(b => b.goldchest.activeSelf)), "press panel_chest click");
		Assert.Equal(QuestCenter.qState.none, QuestCenter.Instance.getState("quest11"));
		Game.Run("press panel_chest click");
		Assert.Equal(2uL, Cargo.Instance.Vibranium);
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest11"));
	}

	[Fact]
	public void PerchedCrowHealsTheTreeUntilTappedAway()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		// While the crow stays perched, five seconds raise CurHP by at least 25. Once tapped, it
		// turns afterStay, CurHP stops rising and no chest panel opens.
		bird crow = perched(b => b is crow, 1200f);
		double hp = Tree.Instance.CurHP;
		Game.Run("wait 5");
		Assert.True(Tree.Instance.CurHP >= hp + 25);
		Game.Run("tap " + at(crow));
		Assert.Equal(bird.birdState.afterStay, crow.state);
		hp = Tree.Instance.CurHP;
		Game.Run("wait 3");
		Assert.True(Tree.Instance.CurHP <= hp);
		Assert.False(PanelManager.Instance.panel_chest.activeSelf);
	}

	[Fact]
	public void BirdCatcherKeepsPerchedBirdsMoneyUpToItsCapacityAndGivesIt()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		// The cheat key leaves 100000 vibranium, of which level 1 of the catcher takes 300.
		Game.Run("wait 1", "press cheatKey Increase");
		openUfo("ufoitem_panel_birdcatcher");
		Game.Run("press ufoitem_panel_birdcatcher LevelUp");
		Assert.Equal(1, birdCatcher.Instance.level);
		Assert.Equal(100000uL - 300, Cargo.Instance.Vibranium);
		Game.Run("wait 120");
		// Two minutes of perched birds put some money in the catcher. getMoney moves exactly that
		// amount into the cargo and zeroes the catcher.
		int kept = birdCatcher.Instance.money;
		Assert.True(kept > 0);
		Game.Run("tap birdCatcher", "wait 1");
		Assert.Equal(1f, Commands.Find("birdcatcher_panel").transform.localScale.x);
		ulong money = Cargo.Instance.Money;
		Game.Run("press birdcatcher_panel getMoney");
		Assert.Equal(money + (ulong)kept, Cargo.Instance.Money);
		Assert.Equal(0, birdCatcher.Instance.money);

		// it keeps no more than its capacity, and shows when it is full
		birdCatcher.Instance.money = birdCatcher.Instance.maxCapacity - 10;
		Game.Run("wait 120");
		Assert.Equal(500000, birdCatcher.Instance.money);
		Assert.True(birdCatcher.Instance.ani.GetBool("full"));

		// a bird carrying more coins than an int holds fills it too
		Game.Run("press birdcatcher_panel getMoney");
		// For up to 120 one-second steps, every coin-carrying bird is given 3000000000, above
		// int.MaxValue of 2147483647, until the catcher's int money is no longer 0. It must still
		// end at exactly the cap.
		for (int t = 0; t < 120 && birdCatcher.Instance.money == 0; t++)
		{
			foreach (bird b in UnityEngine.Object.FindObjectsOfType<bird>()) if (b.money > 0) b.money = 3000000000uL;
			Game.Run("wait 1");
		}
		Assert.Equal(500000, birdCatcher.Instance.money);
	}

	[Fact]
	public void TappedCloudRainsOnTheTreeForTwentySeconds()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		// Thirty seconds give the sky time to make a cloud before one is looked up.
		Game.Run("wait 30");
		cloud c = UnityEngine.Object.FindObjectOfType<cloud>();
		Game.Run("tap " + at(c), "wait 10");
		Assert.True(c.rain.activeSelf);
		// the tree's damage in the last second, with the rain and (below) without it
		float raining = Tree.Instance.plusAvr;
		// Another 15 s take the rain past its 20 s and switch the cloud off. By then plusAvr has
		// fallen by 5.5, give or take 0.5.
		Game.Run("wait 15");
		Assert.False(c.gameObject.activeSelf);
		Assert.Equal(5.5, raining - Tree.Instance.plusAvr, 0.5);
	}

	[Fact]
	public void ChargedCloudMachineRainsEveryCloud()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		// The machine is charged by a level-up and 20 s, then tapped. The clouds on the field 2 s
		// later must all be raining 2 s after that, with over 40 s of the machine left.
		Game.Run("tap cloudMachine", "press cloudMachine levelUp", "wait 20", "tap cloudMachine", "wait 2");
		cloud[] clouds = cloudManager.Instance.cloud_OnField.ToArray();
		Game.Run("wait 2");
		Assert.NotEmpty(clouds);
		Assert.All(clouds, c => Assert.True(c.rain.activeSelf));
		Assert.True(cloudMachine.Instance.remainTime > 40f);
	}

	[Fact]
	public void TouchedAuroraBringsACloudWindEveryFourHundredSeconds()
	{
		Game.Start();
		Tree.Instance.init(25, 1, 10000f);
		// as a save that had its last wind at 100 s loads it (clear of the autosave notices at 340 and 670 s)
		orora.Instance.init(100f);
		Assert.False(orora.Instance.icon_cloud.activeSelf);
		// Touched at about 300 s, the aurora completes quest14 and shows 199 s to the wind due
		// near 500 s, which is 400 s after the last one.
		Game.Run("wait 300", "tap orora");
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest14"));
		Assert.Contains("panel_orora/text: 199sec", Game.Run("show panel_orora"));
		// About 440 s brings the one-minute warning, 500 s the wind with its cloud icon, and 530 s
		// its end. The 369 s then left point to the next wind near 900 s.
		Game.Run("wait 140");
		Assert.Equal("The cloud wind comes in 1 minute!", notice());
		Game.Run("wait 60");
		Assert.Equal("The cloud wind is blowing! Clouds everywhere!", notice());
		Assert.True(orora.Instance.icon_cloud.activeSelf);
		Game.Run("wait 30");
		Assert.Equal("The cloud wind has ended.", notice());
		Assert.False(orora.Instance.icon_cloud.activeSelf);
		Assert.Equal(369, (int)orora.Instance.getRemainTime());
	}

	[Fact]
	public void AdBoxesPayTheirRewardOnlyAfterTheirTime()
	{
		Game.Start();
		// At 100 s the first box is not ready and no dialog opens; 10 s later it plays and the
		// dialog shows its reward.
		Game.Run("wait 100", "press AdsBox PlayAds");
		Assert.Equal("The ad is not ready yet. Try again later.", notice());
		Assert.False(Commands.Find("panel_MoneyDialog").activeSelf);
		Game.Run("wait 10", "press AdsBox PlayAds");
		ulong reward = AdsBox.Instance.getReward();
		Assert.True(reward > 0);
		Assert.Contains("panel_MoneyDialog/text: " + reward, Game.Run("show panel_MoneyDialog"));
		// AdsBox2 is not ready straight after. Ten seconds later its reward dialog adds 19
		// vibranium and closes.
		Game.Run("press panel_MoneyDialog reward", "press AdsBox2 PlayAds");
		Assert.Equal(reward, Cargo.Instance.Money);
		Assert.Equal("The ad is not ready yet. Try again later.", notice());
		Game.Run("wait 10", "press AdsBox2 PlayAds", "press panel_MoneyDialog reward");
		Assert.Equal(19uL, Cargo.Instance.Vibranium);
		Assert.False(Commands.Find("panel_MoneyDialog").activeSelf);
	}

	// a store that takes the money: it hands the purchase to the listener
	class PayingStore : IStoreController, IExtensionProvider
	{
		/// <summary>
		/// products is built anew on each read and holds the one consumable vib4000 that the
		/// purchase asks for.
		/// </summary>
		public ProductCollection products { get { return new ProductCollection(new[] { new Product(new ProductDefinition("vib4000", ProductType.Consumable)) }); } }
		/// <summary>
		/// The purchase is handed straight to ProcessPurchase, as after a paid checkout.
		/// </summary>
		public void InitiatePurchase(Product product) { CompleteProject.Purchaser.Instance.ProcessPurchase(new PurchaseEventArgs(product)); }
		/// <summary>
		/// No extensions are offered; default(T) is null for reference types.
		/// </summary>
		public T GetExtension<T>() { return default(T); }
	}

	[Fact]
	public void VibraniumStoreCreditsOnlyAPaidPurchase()
	{
		Game.Start();
		// the store of an earlier test's scene still answers that scene's Purchaser: start this one afresh
		CompleteProject.Purchaser.Instance.OnInitialized(null, null);
		CompleteProject.Purchaser.Instance.InitializePurchasing();
		Game.Run("wait 1");
		openUfo("ufoitem_panel_vibStore");
		// With no paying store, the 1500 purchase shows Fail and credits nothing.
		Game.Run("press ufoitem_panel_vibStore PurchaseVib1500");
		Assert.Equal("Fail", notice());
		Assert.Equal(0uL, Cargo.Instance.Vibranium);
		PayingStore store = new PayingStore();
		CompleteProject.Purchaser.Instance.OnInitialized(store, store);
		// The finally block clears the fake store even if an assert fails, so later tests do not
		// buy through it.
		try
		{
			Game.Run("press ufoitem_panel_vibStore PurchaseVib4000");
			Assert.Equal(4000uL, Cargo.Instance.Vibranium);
			Assert.StartsWith("Purchase complete", notice());
		}
		finally { CompleteProject.Purchaser.Instance.OnInitialized(null, null); }
	}
}
