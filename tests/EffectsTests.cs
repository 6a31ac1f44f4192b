/*
 * Checks sound, the camera, the sun, the fruit planets and the scene's small effects by driving
 * scene 2 through Game.Run. The assertions read positions, colours, Animator flags and printed
 * lines. Sound is checked through the "sound ..." lines printed as each sound plays. Camera
 * positions are compared with TreeVisibleManager.height2y to three decimals. Each test starts
 * through start, which waits a second after loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Sound, the camera, my sun, fruit planets, the scene effects and labels.
public class EffectsTests
{
	/// <summary>
	/// Shortcuts: the main camera's y, the y that a tree height maps to, and a lookup of a scene
	/// object by its path.
	/// </summary>
	static float camY { get { return Camera.main.transform.position.y; } }
	static float height2y(int height) { return TreeVisibleManager.Instance.height2y(height); }
	static GameObject find(string name) { return Commands.Find(name); }

	// scene 2 after its loading screen (PanelManager closes every panel at 0.1 s)
	static string start(string save = null)
	{
		save = Game.Start(2, save);
		Game.Run("wait 1");
		return save;
	}

	[Fact]
	public void SoundOffMutesOnRestoresAndTheDreamZoneChangesTheMusic()
	{
		start();
		// A sale prints "sound suc" while sound is on. After muting, it prints no sound line at
		// all.
		Assert.Contains("sound suc", sell());
		Game.Run("press PanelManager openSound", "press soundonoff SetSound false", "wait 1");
		Assert.True(AudioCenter.isMute);
		Assert.DoesNotContain("sound", sell());
		Game.Run("press PanelManager openSound", "press soundonoff SetSound true", "wait 1");
		Assert.False(AudioCenter.isMute);
		Assert.Contains("sound suc", sell());
		// At 135 km the tree-top jump enters the dream zone and changes the music. The ground jump
		// changes it back to earth.
		Tree.Instance.init(135, 1, -1f);
		Assert.Contains("sound dream", Game.Run("press MoveButton setPositionTreeTop", "wait 1"));
		Assert.Contains("sound earth", Game.Run("press MoveButton setPositionGround", "wait 1"));
		Assert.Contains("sound click", Game.Run("tap fruitplanet1", "wait 1"));
	}

	static string sell()
	{
		// Loads one fruit1, so each call has something to sell.
		Cargo.Instance.LoadForce("fruit1", 1);
		return Game.Run("press PanelManager openCargo", "press panel_cargo/fruit1 Sell");
	}

	[Fact]
	public void CameraScrollsWithinTheTreeJumpsAndHoldsStillInAConversation()
	{
		start();
		// The ground view sits 0.3 below the y of 2 km.
		float ground = height2y(2) - 0.3f;
		Assert.Equal(ground, camY, 3);
		// On the new tree a drag must not move the camera.
		Game.Run("drag 0 0 0 -3 0.5");
		Assert.Equal(ground, camY, 3);
		Tree.Instance.init(50, 1, -1f);
		Transform back = find("ParallaxLayer").transform;
		float backY = back.position.y;
		// At 50 km the same drag lifts the camera 3 units and the parallax layer half as far, 1.5.
		Game.Run("drag 0 0 0 -3 0.5");
		Assert.Equal(ground + 3f, camY, 2);
		Assert.Equal(backY + 1.5f, back.position.y, 2);
		Game.Run("press MoveButton setPositionTreeTop");
		// At 50 km the tree-top jump lands at the y of 43 km, and the moon jump then leaves the
		// camera there.
		Assert.Equal(height2y(43), camY, 3);
		Game.Run("press MoveButton setPositionMoon");
		Assert.Equal(height2y(43), camY, 3);
		Game.Run("press MoveButton setPositionGround");
		Assert.Equal(ground, camY, 3);
		Tree.Instance.init(112, 1, -1f);
		Game.Run("press MoveButton setPositionMoon");
		// At 112 km the moon jump goes to the y of 112 km, even though the next test shows the
		// moon button only from 113.
		Assert.Equal(height2y(112), camY, 3);
		Game.Run("press mySun click", "wait 1");
		float sunY = find("mySun").transform.position.y;
		// Clicking the sun centres the camera on it, and during the conversation a drag must not
		// move the camera.
		Assert.Equal(sunY, camY, 3);
		Game.Run("drag 0 0 0 -3 0.5");
		Assert.Equal(sunY, camY, 3);
	}

	[Fact]
	public void JumpButtonsShowPastTheirHeights()
	{
		string save = start();
		// On a new save the ground button is hidden. A save at 112 km shows the ground and
		// tree-top buttons, and the moon button needs 113.
		Assert.False(find("MoveButton/btn_ground").activeSelf);
		PlayerPrefs.SetInt("TreeHeight", 112);
		PlayerPrefs.Save();
		start(save);
		Assert.True(find("MoveButton/btn_ground").activeSelf);
		Assert.True(find("MoveButton/btn_Treetop").activeSelf);
		Assert.False(find("MoveButton/btn_Moon").activeSelf);
		PlayerPrefs.SetInt("TreeHeight", 113);
		PlayerPrefs.Save();
		start(save);
		Assert.True(find("MoveButton/btn_Moon").activeSelf);
	}

	[Fact]
	public void SunMeetingChargedShotPanelAndEvolution()
	{
		start();
		mySun sun = mySun.Instance;
		Game.Run("press mySun click");
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest35"));
		Assert.Contains("conversation/panel/label: A tiny sun", Game.Run("wait 1", "show mySun"));
		// Four page changes finish the meeting conversation and hide it.
		for (int i = 0; i < 4; i++) Game.Run("press mySun/conversation pageChange");
		Assert.False(sun.conv_meet.gameObject.activeSelf);
		// The shot must take at least 30 × 10 = 300 off the 100000 given here.
		Tree.Instance.init(1, 1, 100000f);
		// The Animator's shoot flag is up 3 s after the click and down again 4 s later.
		Game.Run("wait 15", "press mySun click", "wait 3");
		Assert.True(sun.ani.GetBool("shoot"));
		Game.Run("wait 4");
		Assert.False(sun.ani.GetBool("shoot"));
		Assert.True(Tree.Instance.CurHP <= 100000 - 30 * 10);
		Game.Run("press mySun click");
		Assert.True(find("penel_mySun").activeSelf);
		// The first level-up happens at once. The second waits for a 300 s timer, which the panel
		// must show as run out.
		Game.Run("press penel_mySun LevelUp");
		Assert.Equal(1, sun.level);
		Vector3 scale = sun.sphere.localScale;
		Game.Run("wait 300", "press PanelManager openMySun");
		Assert.Contains("label_remainTime: 00h:00m:00s", Game.Run("show penel_mySun"));
		Game.Run("press penel_mySun LevelUp", "wait 2");
		Assert.Equal(2, sun.level);
		// At level 2 the sun's power is 1,000,010, its sphere is larger and the panel is closed.
		Assert.Equal(1000010f, sun.getPower());
		Assert.True(sun.sphere.localScale.x > scale.x);
		Assert.False(find("penel_mySun").activeSelf);
	}

	[Fact]
	public void PlanetLevelUpPaysRaisesTheSpeedAndMakesFruitUntilMax()
	{
		start();
		// A planet that has not been bought shows speed 0 and a cost of 100,000,000. Pressing
		// level-up with no money changes nothing and leaves quest29 not done.
		string shown = Game.Run("press PanelManager openFruitPlanet fruitplanet1", "show penel_fruitPlanet");
		Assert.Contains("text_speed: 0", shown);
		Assert.Contains("text_cost: 100000000", shown);
		Game.Run("press penel_fruitPlanet LevelUp");
		Assert.Equal(0f, FruitPlanetManager.Instance.getFruitMakeSpeed("fruitplanet1"));
		Assert.Equal(QuestCenter.qState.none, QuestCenter.Instance.getState("quest29"));
		// With 150,000,000 the purchase leaves 50,000,000 and sets the speed to 0.5. The next 30 s
		// then yield 0.5 × 30 = 15 fruit17, with one fewer allowed.
		Cargo.Instance.increaseMoney(150000000);
		Assert.Contains("sound suc", Game.Run("press penel_fruitPlanet LevelUp"));
		Assert.Equal(50000000ul, Cargo.Instance.Money);
		Assert.Equal(0.5f, FruitPlanetManager.Instance.getFruitMakeSpeed("fruitplanet1"));
		Assert.Equal(QuestCenter.qState.complete, QuestCenter.Instance.getState("quest29"));
		int fruit = Cargo.Instance.curLoaded("fruit17");
		Game.Run("wait 30");
		Assert.InRange(Cargo.Instance.curLoaded("fruit17") - fruit, 14, 15);
		// At level 10 the cost shows MAX, and a level-up there charges nothing.
		FruitPlanetManager.Instance.init(new Hashtable { { "fruitplanet1", 10 } });
		Assert.Contains("text_cost: MAX", Game.Run("press PanelManager openFruitPlanet fruitplanet1", "show penel_fruitPlanet"));
		Game.Run("press penel_fruitPlanet LevelUp");
		Assert.Equal(50000000ul, Cargo.Instance.Money);
	}

	[Fact]
	public void SceneEffectsMoveLabelAndFireTheirDelegates()
	{
		start();
		// Positions are taken before the 5 s wait to show that the move and rotate effects ran.
		Vector3 moved = find("move").transform.position, turned = find("rotate").transform.eulerAngles;
		GameObject gone = find("destroyDelay"), fallen = find("ani_des");
		Game.Run("wait 5");
		Assert.NotEqual(moved, find("move").transform.position);
		Assert.NotEqual(turned, find("rotate").transform.eulerAngles);
		Assert.Contains("vibraniumNumber: 0", Game.Run("show vibraniumNumber"));
		Assert.Equal(Color.red, find("vibraniumEnough").GetComponent<Text>().color);
		Assert.Equal(Color.red, find("Text_EnoughFruit/fruit1").GetComponent<Text>().color);
		// The destroyed objects compare equal to null through the stub's == even though the test
		// still holds references to them.
		Assert.True(gone == null);
		Assert.True(fallen == null);
		// The follow label sits on the sun's screen point.
		Assert.Equal((Vector3)Camera.main.WorldToScreenPoint(find("mySun").transform.position), find("ui_fallowObj").transform.position);
		Assert.Equal("left", find("penel_mySun/remain").GetComponent<Text>().text);
		Game.Run("press PanelManager openFruitPlanet fruitplanet1");
		Assert.Equal(Color.red, find("penel_fruitPlanet/text_cost").GetComponent<Text>().color);
		// Six taps on the cage bring up the "!!!" popup.
		for (int i = 0; i < 6; i++) Game.Run("tap Cage");
		Assert.Contains("popupTextAni: !!!", Game.Run("show Cage"));
		// Tapping another planet while its panel is open switches the panel to that planet's cost.
		Game.Run("tap fruitplanet2");
		Assert.Contains("text_cost: 500000000", Game.Run("show penel_fruitPlanet"));
	}
}
