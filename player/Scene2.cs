/*
 * Builds scene 2 in code when it loads. game creates the FileManager first, sets up the main
 * camera at ground height with dragging and scrolling, and gives each manager type its own object.
 * It then calls the builders in a fixed order. canvas and panels are static fields filled here and
 * read by every later builder, so hud and panelManager must run before shop, sky, story, minigames
 * and effects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Scene 2, the game: the managers, the camera, the tree, the HUD and the panels. The other parts of
// the scene are built in the Scene2*.cs files beside this one.
public static partial class Scenes
{
	/// <summary>
	/// Set in game before any builder runs; every UI element of the scene hangs below it.
	/// </summary>
	static Transform canvas;
	/// <summary>
	/// Set by panelManager. panel&lt;T&gt; and the later builders read it, so any use before
	/// panelManager runs would fail.
	/// </summary>
	static PanelManager panels;

	static void game()
	{
		// first, so that its Start loads the save after every Awake and before the other Starts
		add<FileManager>("FileManager");
		// The scene is expected to already have a main camera, which is configured rather than
		// created.
		GameObject cam = Camera.main.gameObject;
		// the ground: where MoveButton.setPositionGround puts the camera
		float ground = 0.5f + 2 * TreeVisibleManager.YDif_Child - 0.3f;
		cam.transform.position = new Vector3(0f, ground, -20f);
		UIDraggableCamera drag = cam.AddComponent<UIDraggableCamera>();
		cam.AddComponent<CameraScroll>();
		// The drag limit equals the starting height, so the camera starts at its lowest allowed
		// point.
		drag.minY = ground;
		drag.DreamPosy = 120f;
		canvas = obj("Canvas").transform;
		// Each manager gets its own object named by Type.Name, which drops the namespace:
		// ItemShop.Shop becomes "Shop" and CompleteProject.Purchaser becomes "Purchaser". Later
		// code finds these objects by those names.
		foreach (Type manager in new[] { typeof(Lang), typeof(DataBase), typeof(FruitRandomTable), typeof(Tree), typeof(ItemShop.Shop),
			typeof(Cargo), typeof(QuestCenter), typeof(StoneState), typeof(DragonballState), typeof(license), typeof(TreeEffect),
			typeof(SoundManager), typeof(ShareManager), typeof(PlaygamesLeaderManager), typeof(PlayTimeSave), typeof(AutoSave),
			typeof(touchManager), typeof(ScreenManager), typeof(cheatKey), typeof(ufoStuff), typeof(CompleteProject.Purchaser) })
			obj(manager.Name).AddComponent(manager);
		// Found by the name given in the loop above.
		GameObject.Find("SoundManager").AddComponent<AudioSource>();
		add<finger>("finger").power = 1f;
		// The builder order matters: the partial builders look up objects and panels created by
		// tree, hud and panelManager.
		tree();
		hud();
		panelManager();
		shop();
		sky();
		story();
		minigames();
		effects();
	}

	static partial void shop();
	static partial void sky();
	static partial void story();
	static partial void minigames();
	static partial void effects();

	// the tree: tree1-tree15 prefabs of one km segment each, spawned by TreeVisibleManager
	static void tree()
	{
		TreeVisibleManager visible = add<TreeVisibleManager>("TreeVisibleManager");
		// Segment prefabs are placed relative to this point, at height 0.5 under the manager.
		visible.initPosition = obj("initPosition", visible.transform, 0f, 0.5f).transform;
		visible.prefab_tree = new GameObject[15];
		for (int n = 1; n <= 15; n++)
		{
			// tree1 and tree2 have their own classes. The others are looked up by the plain name
			// "tree3" to "tree15" in the assembly of Tree, so each such class must exist there.
			Type kind = n == 1 ? typeof(Tree1) : n == 2 ? typeof(Tree2) : typeof(Tree).Assembly.GetType("tree" + n);
			GameObject segment = prefab<Transform>("tree" + n).gameObject;
			// The cast requires every segment class to derive from TreeChild.
			TreeChild child = (TreeChild)segment.AddComponent(kind);
			child.id = n;
			child.label_heigh = add<TextMesh>("label_heigh", segment.transform, 1.2f, 0f);
			// The collider gives a tap on the segment a 2 by 1 area.
			segment.AddComponent<Collider>().size = new Vector3(2f, 1f, 1f);
			// Index n - 1 keeps tree1 at slot 0 through tree15 at slot 14.
			visible.prefab_tree[n - 1] = segment;
		}
		redappleMaker apples = add<redappleMaker>("redappleMaker");
		apples.prefab_fruits = new GameObject[21];
		for (int n = 1; n <= 21; n++)
		{
			GameObject fruit = prefab<SpriteRenderer>("fruit" + n).gameObject;
			// All 21 fruit prefabs are scaled to 0.3 in x and y.
			fruit.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
			apples.prefab_fruits[n - 1] = fruit;
		}
	}

	// what stays on the screen: the HP slider, the money, the cargo signal, notices and popups
	static void hud()
	{
		ui_TreeHit hit = ui<ui_TreeHit>("ui_TreeHit", canvas);
		hit.slider = ui<Slider>("slider", hit.transform, 360f, 200f);
		// The HP text sits inside the slider's own object.
		hit.text = ui<Text>("text", hit.slider.transform);
		Text money = ui<Text>("TextPoint_Money", canvas, 360f, 1200f);
		// anitext is a child of the money text and receives the Animator added next.
		money.gameObject.AddComponent<TextPoint_Money>().anitext = ui<Text>("anitext", money.transform);
		money.GetComponent<TextPoint_Money>().anitext.gameObject.AddComponent<Animator>();
		ui<ui_signal>("ui_signal", canvas, 600f, 100f);
		// This display is tied to fruit1 only.
		ui<ui_prefabFruit>("ui_prefabFruit", canvas, 600f, 160f).id = "fruit1";
		// A world object, not UI: the null parent keeps it out of the canvas.
		add<signal>("signal", null, 2f, 0f);
		Notice notice = ui<Notice>("Notice", canvas, 360f, 900f);
		notice.panel = ui<RectTransform>("panel", notice.transform).gameObject;
		notice.text = ui<Text>("text", notice.panel.transform);
		// The notice and dialog panels start hidden; their scripts receive the panels to show
		// later.
		notice.panel.SetActive(false);
		popupTextMaker popups = add<popupTextMaker>("popupTextMaker");
		popups.prefab = prefab<popuptext>("popuptext").gameObject;
		popups.prefab_finger = prefab<popupFinger>("popupFinger").gameObject;
		tutorial guide = ui<tutorial>("tutorial", canvas);
		// The "menu" object is created here only to be listed as hidden during the tutorial.
		guide.invisibleInTutorial = new[] { money.gameObject, ui<RectTransform>("menu", canvas).gameObject };
		panel_dialog dialog = ui<panel_dialog>("panel_dialog", canvas);
		dialog.panel = ui<RectTransform>("panel", dialog.transform).gameObject;
		dialog.text = ui<Text>("text", dialog.panel.transform);
		dialog.panel.SetActive(false);
	}

	// PanelManager and its panels, each named after its field, with the panel's script
	static void panelManager()
	{
		panels = ui<PanelManager>("PanelManager", canvas);
		panels.panel_cargo = panel<panel_cargo>("panel_cargo");
		for (int n = 1; n <= 21; n++)
		{
			// One cargo row per fruit, fruit1 to fruit21, each with a matching id.
			ui_prefabFruitPanel row = ui<ui_prefabFruitPanel>("fruit" + n, panels.panel_cargo.transform);
			row.id = "fruit" + n;
		}
		panels.panel_Tree = panel<panel_tree>("panel_Tree");
		panels.panel_Pump = panel<panel_Pump_CurState>("panel_Pump");
		panels.panel_Suit = panel<panel_suit_currentState>("panel_Suit");
		panels.panel_chest = panel<panel_chest>("panel_chest");
		// Created and hidden without a PanelManager field.
		panel<panel_MoneyDialog>("panel_MoneyDialog").SetActive(false);
		panels.panel_orora = panel<ororapanel>("panel_orora");
		panels.panel_satellite = panel<Sattlete>("panel_satellite");
		panels.panel_RevolutionFruit = panel<RevolutionFruit_panel>("panel_RevolutionFruit");
		panels.panel_WormAlive = panel<Worm_Alive>("panel_WormAlive");
		panels.panel_WormAlive_race = panel<Worm_aliveRace>("panel_WormAlive_race");
		panels.panel_LittlePrinceQuest = panel<panel_littlePrince>("panel_LittlePrinceQuest");
		panels.penel_butterfly = panel<panel_butterfly>("penel_butterfly");
		panels.penel_fruitPlanet = panel<panel_fruitplanet>("penel_fruitPlanet");
		panels.penel_mySun = panel<mySun_Panel>("penel_mySun");
		panels.penel_treelab = panel<treelab_current>("penel_treelab");
		panels.penel_wormrace = panel<WormRace_panel>("penel_wormrace");
		panels.penel_treerace = panel<TreeScore_panel>("penel_treerace");
		// These panels only need an object, so they carry just a RectTransform.
		panels.panel_Sound = panel<RectTransform>("panel_Sound");
		panels.blackBackground = panel<RectTransform>("blackBackground");
		panels.loading = panel<RectTransform>("loading");
		// Each name must match a public instance field of PanelManager exactly. Otherwise GetField
		// returns null and the SetValue call throws.
		foreach (string name in new[] { "panel_shopofCargo", "panel_ufo", "panel_vibChange", "panel_BirdExpert", "panel_QUEST", "panel_QUEST2",
			"panel_adballonman", "panel_ballonhouse", "panel_ScreenShot", "panel_Antoan", "penel_finger", "panel_dende" })
			typeof(PanelManager).GetField(name).SetValue(panels, panel<RectTransform>(name));
	}

	static GameObject panel<T>(string name) where T : Component
	{
		// Panels are children of the PanelManager object. The caller gets the GameObject and
		// reaches the script with GetComponent.
		return ui<T>(name, panels.transform).gameObject;
	}
}
