/*
 * Each test opens the play scene through start, talks to characters by tapping them and paging
 * their conversations, and checks quest states, rewards, character states and which objects show.
 * Several tests save with FileManager and restart on the same save to show that progress survives
 * a reload. Blackhole tests first reset the holes with an empty Hashtable. They then set finger
 * power or load fruit directly to meet a hole's demand.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// Quests, the prince and the gems, blackholes, the UFO, the bird expert and Dende.
public class StoryTests
{
	static void page(string conv, int times)
	{
		// Each page press is followed by 0.2 s so that the conversation is ready for the next
		// press.
		for (int i = 0; i < times; i++) Game.Run("press " + conv + " pageChange", "wait 0.2");
	}

	// the scene, once its loading screen is gone
	static string start(string save = null)
	{
		save = Game.Start(2, save);
		// Half a second clears the loading screen before the test acts; the save handle is
		// returned for a later reload.
		Game.Run("wait 0.5");
		return save;
	}

	static void meetPrince()
	{
		Game.Run("tap LittlePrince", "wait 0.5");
		// Nine pages take the prince's first meeting to its end.
		page("LittlePrince/convMeet", 9);
	}

	[Fact]
	public void WoodenChestCompletesQuest9AndItsRewardIsPaidOnce()
	{
		start();
		Game.Run("tap birdExpert/eventBird", "press panel_chest click");
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest9"));
		Assert.Contains("Notice/panel/text: Quest complete!", Game.Run("show Notice"));
		Assert.True(Commands.Find("panel_QUEST/quest9").GetComponent<Animator>().GetBool("complete"));
		ulong money = Cargo.Instance.Money;
		// The reward of 1000 is paid once. A second getReward for quest9, and one for quest17,
		// which is not complete, add nothing, and quest9 turns rewarded.
		Game.Run("press QuestCenter getReward quest9");
		Assert.Equal(money + 1000, Cargo.Instance.Money);
		Game.Run("press QuestCenter getReward quest9", "press QuestCenter getReward quest17");
		Assert.Equal(money + 1000, Cargo.Instance.Money);
		Assert.Equal(QuestCenter.qState.rewarded, QuestCenter.Instance.getState("quest9"));
	}

	[Fact]
	public void PrinceMeetingPansOpensTheChestAndLiftsTheTreeLimit()
	{
		start();
		// At height 140 a tap does not raise the tree, and the King offers no first-meet
		// conversation before the prince is met.
		Tree.Instance.init(140, 1, 1f);
		Game.Run("tap 0 3");
		Assert.Equal(140, Tree.Instance.CurHeight);
		Game.Run("tap King", "wait 1");
		Assert.False(Commands.Find("King/conv_firstMeet").activeSelf);
		Game.Run("tap LittlePrince", "wait 1");
		Assert.Contains("label: Hello! What a tall tree you have grown.", Game.Run("show LittlePrince/convMeet"));
		page("LittlePrince/convMeet", 2);
		Game.Run("wait 2");
		// Two pages in, the camera has panned to the y for height 127, compared at two decimal
		// places.
		Assert.Equal(TreeVisibleManager.Instance.height2y(127), Camera.main.transform.position.y, 2);
		page("LittlePrince/convMeet", 6);
		// Six more pages open a chest whose hidden value is 10000. The last page ends the meeting,
		// completes quest17 and destroys convMeet, which Unity's null check then reports as null.
		Assert.Contains("label_value (hidden): 10000", Game.Run("show panel_chest"));
		page("LittlePrince/convMeet", 1);
		Assert.Equal(LittlePrince.PrinceState.aftermeet, LittlePrince.Instance.curEventState);
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest17"));
		Assert.True(LittlePrince.Instance.convMeet == null);
		// After the meeting, a tap at the camera's height lifts the tree to 141, past the 140
		// where it stopped before.
		Game.Run("tap 0 " + Camera.main.transform.position.y);
		Assert.Equal(141, Tree.Instance.CurHeight);
		Game.Run("tap LittlePrince");
		Assert.True(PanelManager.Instance.panel_LittlePrinceQuest.activeSelf);
	}

	[Fact]
	public void KingsTwoRatsGiveHisGemAndThePrincePaysForIt()
	{
		string save = start();
		// A rat tapped before the King's quest is not counted.
		Game.Run("tap rat1");
		Assert.Equal(0, King.Instance.curRatNumber);
		meetPrince();
		Game.Run("tap King", "wait 1");
		page("King/conv_firstMeet", 4);
		Assert.Equal(King.State.beforecomplete, King.Instance.curstate);
		Game.Run("tap rat1");
		Assert.Contains("You found a rat!", Game.Run("show panel_dialog"));
		Assert.False(Commands.Find("rat1").activeSelf);
		// a saved rat stays found: gone from space, its icon by the King
		Game.Run("press FileManager Save");
		start(save);
		Assert.False(Commands.Find("rat1").activeSelf);
		Assert.True(Commands.Find("King/Rat1").activeSelf);
		// Tapping rat2 completes the King's quest, but his gem shows only after three pages of the
		// complete conversation.
		Game.Run("tap rat2", "wait 1");
		Assert.Equal(King.State.aftercomplete, King.Instance.curstate);
		Assert.False(King.Instance.gem.activeSelf);
		page("King/conv_complete", 3);
		Assert.True(King.Instance.gem.activeSelf);
		Game.Run("tap LittlePrince", "wait 0.2");
		// The prince's stone1 slot stays hidden until the King's gem is taken with getGem.
		Assert.False(Commands.Find("panel_LittlePrinceQuest/stone1").activeSelf);
		Game.Run("press King getGem", "wait 0.2");
		Assert.True(Commands.Find("panel_LittlePrinceQuest/stone1").activeInHierarchy);
		ulong money = Cargo.Instance.Money;
		// Handing stone1 to the prince pays 1000000000, marks the stone as prince, and moves it
		// from the panel to the prince.
		Game.Run("press LittlePrince Reward stone1", "wait 0.2");
		Assert.Equal(money + 1000000000, Cargo.Instance.Money);
		Assert.Equal(stoneState.STONESTATE.prince, StoneState.Instance.getStoneState("stone1"));
		Assert.False(Commands.Find("panel_LittlePrinceQuest/stone1").activeSelf);
		Assert.True(Commands.Find("LittlePrince/stone1").activeSelf);
	}

	[Fact]
	public void BlackholeTakesFruitUpToTheFingerPowerAndCompletesItsCharacter()
	{
		start();
		// init gets an empty Hashtable as the holes' state.
		blackhallManager.Instance.init(new Hashtable());
		Game.Run("tap blackhole1");
		// Before BussinessMan's quest, the hole answers Not enough fruit.
		Assert.Contains("Not enough fruit.", Game.Run("show Notice"));
		Game.Run("tap BussinessMan", "wait 1");
		page("BussinessMan/conv_firstMeet", 4);
		Assert.Equal(BussinessMan.State.beforecomplete, BussinessMan.Instance.curstate);
		// With 500 fruit12 and finger power 200, a tap takes 200, leaving 300 in the cargo and 100
		// owed to the hole. The next tap takes only that 100, leaving 200, and the hole explodes.
		Cargo.Instance.LoadForce("fruit12", 500);
		finger.Instance.power = 200f;
		Game.Run("tap blackhole1");
		Assert.Equal(300, Cargo.Instance.curLoaded("fruit12"));
		Assert.Contains("text_remain: 100", Game.Run("show blackhole1"));
		Game.Run("tap blackhole1", "wait 1");
		Assert.Equal(200, Cargo.Instance.curLoaded("fruit12"));
		Assert.True(Commands.Find("blackhole1").GetComponent<Animator>().GetBool("explode"));
		Assert.Equal(BussinessMan.State.aftercomplete, BussinessMan.Instance.curstate);
		page("BussinessMan/conv_complete", 3);
		Assert.True(BussinessMan.Instance.gem.activeSelf);
		// A third tap on the exploded hole takes nothing.
		Game.Run("tap blackhole1");
		Assert.Equal(200, Cargo.Instance.curLoaded("fruit12"));
	}

	[Fact]
	public void ClosedBlackholesBringTheTrainTheSlowLightAndTheBottleTruck()
	{
		start();
		blackhallManager.Instance.init(new Hashtable());
		foreach (string who in new[] { "Conceit", "LightMan", "Drunken" })
		{
			Game.Run("tap " + who, "wait 1");
			// Conceit's first meeting has 6 pages, the others 4.
			page(who + "/conv_firstMeet", who == "Conceit" ? 6 : 4);
		}
		Assert.Equal(Conceit.State.beforecomplete, Conceit.Instance.curstate);
		// Power 5000 and 2000 each of fruit13 to fruit15 let each of blackholes 2 to 4 close with
		// a single tap.
		finger.Instance.power = 5000f;
		for (int n = 13; n <= 15; n++) Cargo.Instance.LoadForce("fruit" + n, 2000);
		Game.Run("tap blackhole2", "wait 1");
		Assert.True(Conceit.Instance.train.activeSelf);
		page("Conceit/conv_complete", 3);
		Assert.True(Conceit.Instance.gem.activeSelf);
		// 10.5 s after the complete conversation, Conceit thanks the player and the train's flash
		// runs.
		Game.Run("wait 10.5");
		Assert.True(Conceit.Instance.ani.GetBool("Thankyou"));
		Assert.True(Commands.Find("Conceit/train/flash1").GetComponent<Animator>().GetBool("flash"));
		Game.Run("tap blackhole3", "wait 1");
		// Closing blackhole3 sets the z amount of LightMan's rotating pivot to 7.
		Assert.Equal(7f, LightMan.Instance.rot_pivot.amount.z);
		Assert.True(LightMan.Instance.ani.GetBool("isgood"));
		page("LightMan/conv_complete", 3);
		Game.Run("tap blackhole4", "wait 1");
		page("Drunken/conv_complete", 3);
		Assert.True(Drunken.Instance.gem.activeSelf);
		// Drunken's truck delivers, and 3 s later the second bottle shows.
		Assert.True(Drunken.Instance.truck.GetComponent<Animator>().GetBool("delivery"));
		Game.Run("wait 3");
		Assert.True(Drunken.Instance.bottle[1].activeSelf);
	}

	[Fact]
	public void SixGemsPlayTheEndingWithItsTimedPagesAndBringDende()
	{
		string save = start();
		meetPrince();
		// The six stones are handed over directly, which brings up the all-gem conversation.
		for (int n = 1; n <= 6; n++) Game.Run("press LittlePrince Reward stone" + n);
		Assert.True(LittlePrince.Instance.convGetAllGem.gameObject.activeSelf);
		page("LittlePrince/convGetAllGem", 4);
		// Pages and waits alternate here. Page five shows *SNAP*, and two seconds later the label
		// has changed to ... by itself. The last pages each follow their own one-second wait.
		page("LittlePrince/convGetAllGem", 1);
		Assert.Contains("label: *SNAP*", Game.Run("show LittlePrince/convGetAllGem"));
		Assert.Contains("label: ...", Game.Run("wait 2", "show LittlePrince/convGetAllGem"));
		Game.Run("wait 1");
		page("LittlePrince/convGetAllGem", 1);
		Game.Run("wait 1");
		page("LittlePrince/convGetAllGem", 2);
		Assert.Equal(LittlePrince.PrinceState.afterGem, LittlePrince.Instance.curEventState);
		// Afterwards the King and Drunken are gone and Dende's body shows.
		Assert.False(King.Instance.gameObject.activeSelf);
		Assert.False(Drunken.Instance.gameObject.activeSelf);
		Assert.True(Dende.Instance.body.activeSelf);
		Game.Run("tap Dende", "wait 1");
		page("Dende/conv_firstMeet", 4);
		Game.Run("tap Dende");
		Assert.True(PanelManager.Instance.panel_dende.activeSelf);
		// dragonball3 is set to me directly, then saved and reloaded. That state, Dende's
		// beforecomplete state and the hidden King must all persist.
		DragonballState.Instance.dragonballStateChange("dragonball3", DragonballState.DRAGONBALLSTATE.me);
		Game.Run("press FileManager Save");
		start(save);
		Assert.Equal(DragonballState.DRAGONBALLSTATE.me, DragonballState.Instance.getDragonballState("dragonball3"));
		Assert.Equal(Dende.State.beforecomplete, Dende.Instance.curstate);
		Assert.True(Dende.Instance.body.activeSelf);
		Assert.False(LittlePrince.Instance.convGetAllGem.gameObject.activeSelf);
		Assert.False(Commands.Find("King").activeSelf);
	}

	[Fact]
	public void UfoLandsAndTheBirdExpertPaysForNewBirds()
	{
		start();
		// The trigger bird's chest takes two clicks before the UFO shows; three pages then
		// complete quest7.
		Game.Run("tap ufo_event/triggerBird", "press panel_chest click", "press panel_chest click", "wait 1");
		Assert.True(ufo_event.Instance.obj_ufo.activeSelf);
		page("ufo_event/conv", 3);
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest7"));
		Game.Run("tap birdExpert/eventBird", "press panel_chest click", "press panel_chest click", "wait 2");
		Assert.True(birdExpert.Instance.zoo.activeSelf);
		page("birdExpert/conv", 4);
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest6"));
		// A bare GameObject named bird2 with a bird component is passed in as if caught, and the
		// expert records bird2 as Me.
		GameObject caught = new GameObject("bird2", typeof(bird));
		birdManager.Instance.CatchBirdByHuman(caught);
		Assert.Contains("A new kind of bird!", Game.Run("show Notice"));
		Assert.Equal(birdState.BIRDSTATE.Me, birdExpert.Instance.getBirdState("bird2"));
		Game.Run("tap birdExpert/expert");
		Assert.True(PanelManager.Instance.panel_BirdExpert.activeSelf);
		ulong money = Cargo.Instance.Money;
		// getReward for bird2 pays 500000 and shows bird2 in the zoo.
		Game.Run("press birdExpert getReward bird2");
		Assert.Equal(money + 500000, Cargo.Instance.Money);
		Assert.True(Commands.Find("birdExpert/zoo/bird2").activeSelf);
	}
}
