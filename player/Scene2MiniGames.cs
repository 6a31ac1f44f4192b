using UnityEngine;
using UnityEngine.UI;

// Scene 2's mini-games and sharing: the butterflies, their revolution fruit and the worm that climbs
// to it; the worm race and its ranking; the tree ranking; the screenshot and its share button.
public static partial class Scenes
{
	static partial void minigames()
	{
		butterflyManager butterflies = add<butterflyManager>("butterflyManager");
		butterflies.prefab_butterfly = new GameObject[8];
		butterflies.prefab_evolutionFruit = new GameObject[8];
		for (int n = 1; n <= 8; n++)
		{
			butterfly_unit unit = prefab<butterfly_unit>("butterfly" + n);
			unit.transform.position = new Vector3(0f, 0f, 9f);	// Start puts it 10 nearer: in front of the tree
			unit.id = unit.name;
			unit.gameObject.AddComponent<butterflyClick>().id = unit.id;
			unit.gameObject.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 1f);
			butterflies.prefab_butterfly[n - 1] = unit.gameObject;
			RevolutionFruit fruit = prefab<RevolutionFruit>(unit.id + "_fruit");
			fruit.id = fruit.name;
			fruit.gameObject.AddComponent<Collider>().size = new Vector3(0.6f, 0.6f, 1f);
			butterflies.prefab_evolutionFruit[n - 1] = fruit.gameObject;
		}
		butterflies.wormPos = obj("wormPos", butterflies.transform, 0f, 0.5f).transform;
		Worm worm = prefab<Worm>("Worm");
		worm.ani = wormAnimator(worm.gameObject);
		butterflies.prefab_Worm = worm.gameObject;

		WormRaceManager race = add<WormRaceManager>("WormRaceManager");
		race.wormPos = obj("wormPos", race.transform, 0f, 0.5f).transform;
		Worm_race racer = prefab<Worm_race>("Worm_race");
		racer.ani = wormAnimator(racer.gameObject);
		race.prefab_Worm = racer.gameObject;
		WormRace_panel ranking = panels.penel_wormrace.GetComponent<WormRace_panel>();
		ranking.today = scoreBoard("today", ranking.transform);
		ranking.total = scoreBoard("total", ranking.transform);
		panels.penel_treerace.GetComponent<TreeScore_panel>().scorePanel_total = scoreBoard("scorePanel_total", panels.penel_treerace.transform);

		screenshot shot = ui<screenshot>("screenshot", canvas, 660f, 1100f);
		shot.body = ui<Image>("body", shot.transform).gameObject;
		shot.body.SetActive(false);
		shot.img = ui<Image>("img", panels.panel_ScreenShot.transform);
		shareIconSet share = ui<shareIconSet>("shareIconSet", panels.panel_ScreenShot.transform, 360f, 200f);
		share.img = share.gameObject.AddComponent<Image>();
		share.icon_kakako = new Sprite("icon_kakao");
		share.icon_share = new Sprite("icon_share");
	}

	// the worm's animator rests in its idle state, the only one in which it charges
	static Animator wormAnimator(GameObject worm)
	{
		Animator ani = worm.AddComponent<Animator>();
		ani.Play("worm_idle");
		return ani;
	}

	// a ranking: the top three rows and the player's own
	static wormScore_panel scoreBoard(string name, Transform parent)
	{
		wormScore_panel board = ui<wormScore_panel>(name, parent);
		board.names = new Text[3];
		board.scores = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			board.names[i] = ui<Text>("name" + (i + 1), board.transform);
			board.scores[i] = ui<Text>("score" + (i + 1), board.transform);
		}
		return board;
	}
}
