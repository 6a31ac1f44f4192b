/*
 * Builds scene 2's shop and machines. It creates the item rows in the cargo, suit and pump panels,
 * the field objects that show the equipped suit, pump, nozzle and cargo, the tree lab list, and
 * the machines with their UFO panel rows. It reads the static panels field, so panelManager must
 * have run first. machines reuses the license object from game's manager loop rather than adding
 * one. Rows and prefabs are named kind plus a 1-based number, and that same string is the id given
 * to their scripts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Scene 2's shop and machines: the item units of the cargo, suit and pump panels, Cheolsu, the pump
// and the cargo on the field, the tree panel and the tree lab, the UFO machines with their panels,
// and the vibranium changer's panel.
public static partial class Scenes
{
	static partial void shop()
	{
		// field and machines place world objects; items and treeShop only fill panels.
		items();
		field();
		treeShop();
		machines();
	}

	// ui_itemUnit rows named by id: cargo1-9, suit1-10, pump1-10 and nozzle1-10
	static void items()
	{
		panel_Pump_CurState pumps = panels.panel_Pump.GetComponent<panel_Pump_CurState>();
		// The pump and nozzle rows go into two sub-panels of the pump panel.
		pumps.panel_pump = ui<RectTransform>("panel_pump", pumps.transform).gameObject;
		pumps.panel_nozzle = ui<RectTransform>("panel_nozzle", pumps.transform).gameObject;
		for (int n = 1; n <= 10; n++)
		{
			// Cargo stops at 9 while suits, pumps and nozzles run to 10.
			if (n <= 9) itemUnit(ui_itemUnit.itemType.Cargo, "cargo", n, panels.panel_shopofCargo.transform);
			itemUnit(ui_itemUnit.itemType.Suit, "suit", n, panels.panel_Suit.transform);
			itemUnit(ui_itemUnit.itemType.pump, "pump", n, pumps.panel_pump.transform);
			itemUnit(ui_itemUnit.itemType.nozzle, "nozzle", n, pumps.panel_nozzle.transform);
		}
	}

	// a cargo keeps its content in the obj its CargoLock hides past the next cargo
	static void itemUnit(ui_itemUnit.itemType type, string kind, int n, Transform panel)
	{
		// Rows step down 110 from 1200, so row 1 sits at 1090 and row 10 at 100.
		ui_itemUnit unit = ui<ui_itemUnit>(kind + n, panel, 360f, 1200f - 110f * n);
		unit.itemtype = type;
		unit.id = kind + n;
		Transform body = unit.transform;
		// For cargo, every part below is built inside an "obj" child that is also given to
		// CargoLock. The assignment expression yields that object, so body moves down to it.
		if (type == ui_itemUnit.itemType.Cargo) body = (unit.gameObject.AddComponent<CargoLock>().obj = ui<RectTransform>("obj", body).gameObject).transform;
		unit.titles = new[] { ui<Text>("title", body) };
		unit.sprites = new[] { ui<Image>("sprite", body) };
		unit.MaxCapacity = ui<Text>("MaxCapacity", body);
		unit.stateLock = ui<RectTransform>("stateLock", body).gameObject;
		unit.UnlockCost = ui<Text>("UnlockCost", unit.stateLock.transform);
		unit.btn_unlock = ui<Button>("btn_unlock", unit.stateLock.transform).gameObject;
		unit.stateUnlock = ui<RectTransform>("stateUnlock", body).gameObject;
		unit.fruits = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three fruit slots per row at x 0, 100 and 200, each with an image and an amount.
			unit.fruits[i] = ui<RectTransform>("slot" + (i + 1), unit.stateUnlock.transform, 100f * i).gameObject;
			ui<Image>("img", unit.fruits[i].transform);
			ui<Text>("amount", unit.fruits[i].transform);
		}
		// Three state groups hold different parts: lock (cost and unlock button), unlock (fruit
		// slots) and own (equip mark and button).
		unit.stateOwn = ui<RectTransform>("stateOwn", body).gameObject;
		unit.state_equip = ui<RectTransform>("state_equip", unit.stateOwn.transform).gameObject;
		unit.btn_equip = ui<Button>("btn_equip", unit.stateOwn.transform).gameObject;
	}

	// beside the tree: Cheolsu in his suit, the pump with its nozzle, the cargo in use
	static void field()
	{
		Cheolsu cheolsu = add<Cheolsu>("Cheolsu", null, -1.7f, 0.2f);
		cheolsu.gameObject.AddComponent<open_Suit>();
		cheolsu.gameObject.AddComponent<Collider>().size = new Vector3(1f, 1.4f, 1f);
		// A hitX of 1 gives each suit a hit point one unit right of its center, at height 0.5.
		cheolsu.prefabs = bodies("suit", 10, 1f);
		suit1_emit emit = cheolsu.prefabs[0].AddComponent<suit1_emit>();
		// Only suit1 emits. It needs the hit position that bodies added to it, so this must follow
		// the bodies call.
		emit.hitpos = cheolsu.prefabs[0].GetComponent<hitposition>().position;
		// The animation event "emit" is placed at 2.
		cheolsu.prefabs[0].AddComponent<Animator>().AddEvent("emit", 2f);

		// The pump mirrors Cheolsu at x 1.7.
		pump pump = add<pump>("pump", null, 1.7f, 0.2f);
		pump.gameObject.AddComponent<openPump>();
		pump.gameObject.AddComponent<Collider>().size = new Vector3(1f, 1.4f, 1f);
		setPumpOnField pumps = pump.gameObject.AddComponent<setPumpOnField>();
		// A hitX of 0 skips hit positions for pumps.
		pumps.prefabs = bodies("pump", 10, 0f);
		pumps.position = obj("pumpPos", pump.transform).transform;
		// The same position objects are stored both on the setters and on the pump.
		pump.pumpPos = pumps.position.gameObject;
		setNozzleOnField nozzles = pump.gameObject.AddComponent<setNozzleOnField>();
		// Nozzles hit from one unit left of their center.
		nozzles.prefabs = bodies("nozzle", 10, -1f);
		nozzles.position = obj("nozzlePos", pump.transform, 0f, 0.6f).transform;
		pump.nozzlePos = nozzles.position.gameObject;

		// Cargo bodies, like pumps, get no hit position.
		add<SetCargoOnField>("SetCargoOnField", null, 2.3f, -0.6f).prefabs = bodies("cargo", 9, 0f);
	}

	// field prefabs named by id; with hitX, the point their power hits the tree from
	static GameObject[] bodies(string kind, int count, float hitX)
	{
		GameObject[] list = new GameObject[count];
		for (int n = 1; n <= count; n++)
		{
			list[n - 1] = prefab<SpriteRenderer>(kind + n).gameObject;
			// A zero hitX means no hitposition component. Any other value adds a "position" child
			// at (hitX, 0.5).
			if (hitX != 0f) list[n - 1].AddComponent<hitposition>().position = obj("position", list[n - 1].transform, hitX, 0.5f).transform;
		}
		return list;
	}

	// the tree panel's lab button with its lock, the tree's change effect, the lab's trees tree10-tree15
	static void treeShop()
	{
		// The lab lock sits inside the tree panel.
		ui<treelabLock>("treelabLock", panels.panel_Tree.transform, 600f, 300f);
		add<treechangeanimation>("treechangeanimation", null, 0f, 0.5f);
		for (int n = 10; n <= 15; n++)
		{
			// Lab rows step down 130 from 1000: tree10 at 1000, tree15 at 350.
			ui_item_tree item = ui<ui_item_tree>("tree" + n, panels.penel_treelab.transform, 360f, 1000f - 130f * (n - 10));
			item.id = "tree" + n;
			item.titles = new[] { ui<Text>("title", item.transform) };
			item.sprites = new[] { ui<Image>("sprite", item.transform) };
			item.text_explain = new[] { ui<Text>("explain", item.transform) };
		}
	}

	// the machines beside the tree, their UFO panels, and the changer's button for each fruit it offers
	static void machines()
	{
		// Moves the license object created among the managers in game instead of adding another.
		license licence = UnityEngine.Object.FindObjectOfType<license>();
		licence.transform.position = new Vector3(-2.2f, 1.6f, 0f);
		(licence.body = obj("body", licence.transform)).SetActive(false);
		// The machines stand in a grid two columns wide, at x -2.2 and 2.2 and heights 3 and 4.4,
		// with license below at 1.6.
		machine<timeMachine>(-2.2f, 3f);
		machine<amplifier>(2.2f, 3f);
		vibDetector detector = machine<vibDetector>(-2.2f, 4.4f);
		(detector.body = obj("body", detector.transform)).AddComponent<Animator>();
		VibChanger changer = add<VibChanger>("VibChanger", null, 2.2f, 4.4f);
		changer.body = obj("body", changer.transform);
		changer.body.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);
		// Only the changer's body takes taps, and a tap opens its panel through openVibChanger.
		changer.body.AddComponent<eventTrigger_>().eventCallback = new EventDelegate(panels, "openVibChanger");

		int row = 0;
		foreach (Type kind in new[] { typeof(ufoitem_panel_license), typeof(ufoitem_panel_timemachine), typeof(ufoitem_panel_amplifier),
			typeof(ufoitem_panel_vibraniumSensor), typeof(ufoitem_panel_vibChanger), typeof(ufoitem_panel_cloud), typeof(ufoitem_panel_birdcatcher) })
		{
			// row is read before it grows, so the seven rows sit at 1100, 970, and so on down to
			// 320. The vibStore row after the loop then lands at 190.
			ufoitem_panel item = (ufoitem_panel)ui<RectTransform>(kind.Name, panels.panel_ufo.transform, 360f, 1100f - 130f * row++).gameObject.AddComponent(kind);
			// The id is the type name without its prefix, so ufoitem_panel_cloud gives "cloud",
			// then "cloud_title" and "cloud_explain".
			string id = kind.Name.Substring("ufoitem_panel_".Length);
			item.id_title = id + "_title";
			item.id_explain = id + "_explain";
			item.btn = ui<Button>("btn", item.transform);
			item.btn.gameObject.AddComponent<Image>();
			// Only the license and time machine rows have these extra parts, and both start
			// hidden.
			if (item is ufoitem_panel_license) (((ufoitem_panel_license)item).money = ui<RectTransform>("money", item.transform).gameObject).SetActive(false);
			if (item is ufoitem_panel_timemachine) (((ufoitem_panel_timemachine)item).imgTime = ui<RectTransform>("imgTime", item.transform).gameObject).SetActive(false);
		}
		ui<ufoitem_panel_vibStore>("ufoitem_panel_vibStore", panels.panel_ufo.transform, 360f, 1100f - 130f * row);
		// One changer button per fruit, fruit1 at 1145 down to fruit21 at 45, each with a matching
		// id.
		for (int n = 1; n <= 21; n++)
			ui<vibChangerButton>("fruit" + n, panels.panel_vibChange.transform, 360f, 1200f - 55f * n).id = "fruit" + n;
	}

	static T machine<T>(float x, float y) where T : Component
	{
		// Each machine's object is named after its type, with a one-unit collider so it can be
		// tapped.
		T machine = add<T>(typeof(T).Name, null, x, y);
		machine.gameObject.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);
		return machine;
	}
}
