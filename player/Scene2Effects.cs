/*
 * Finishes scene 2 once the managers and panels exist. effects runs five builders in a fixed
 * order. They reach managers created in game through existing, panels through the static panels
 * field, and the two parallax layers by name. cameraParts creates those layers, so it must run
 * before decorations, which finds them with GameObject.Find and hangs moving decorations under
 * them. Positions are world units for field objects and canvas coordinates for ui elements.
 */
using UnityEngine;
using UnityEngine.UI;

// Scene 2's camera, sound, my sun, fruit planets and the scene effects and labels.
public static partial class Scenes
{
	static partial void effects()
	{
		// Order matters: decorations relies on objects that cameraParts creates.
		sound();
		cameraParts();
		sun();
		fruitPlanets();
		decorations();
	}

	// SoundManager's clips (every id the scripts play), its effect source and the background music
	static void sound()
	{
		// Reuses the SoundManager object from the manager loop in game rather than making a new
		// one.
		SoundManager sound = (SoundManager)existing(typeof(SoundManager));
		sound.gameObject.AddComponent<AudioSource>();
		// Clips are built from their ids in this order. Index 0 is the one used as background
		// music below, so reordering the list changes the music.
		sound.clips = System.Array.ConvertAll(new[] { "earth", "dream", "suc", "fail", "click", "energy", "timemachine", "cloudMachine_shoot", "어린왕자_공포" },
			id => new AudioClip(id));
		// The music gets its own AudioSource on a child object, separate from the effect source
		// added just above.
		sound.backgroundMusic = add<AudioSource>("backgroundMusic", sound.transform);
		sound.backgroundMusic.clip = sound.clips[0];
		sound.backgroundMusic.Play();
		// The on/off toggle sits inside the sound panel.
		soundonoff onoff = ui<soundonoff>("soundonoff", panels.panel_Sound.transform);
		onoff.toggle = onoff.gameObject.AddComponent<Toggle>();
	}

	// the jump buttons, the backgrounds that follow the camera, the screen's field edges
	static void cameraParts()
	{
		MoveButton move = ui<MoveButton>("MoveButton", canvas, 660f, 640f);
		// The jump buttons stand above and below MoveButton at 100-unit steps, from -100 to 300.
		move.btn_ground = ui<Button>("btn_ground", move.transform, 0f, -100f).gameObject;
		move.btn_Treetop = ui<Button>("btn_Treetop", move.transform, 0f, 100f).gameObject;
		move.btn_Moon = ui<Button>("btn_Moon", move.transform, 0f, 200f).gameObject;
		move.btn_RevolutionFruit = ui<Image>("btn_RevolutionFruit", move.transform, 0f, 300f).gameObject;
		// All four start hidden.
		foreach (GameObject button in new[] { move.btn_ground, move.btn_Treetop, move.btn_Moon, move.btn_RevolutionFruit }) button.SetActive(false);
		// Layers start at heights 0 and 10, each with its own factor.
		add<ParallaxLayer>("ParallaxLayer", null, 0f, 0f).parallaxFactor = 0.5;
		add<ParallaxLayer2>("ParallaxLayer2", null, 0f, 10f).parallaxFactor = 0.8f;
		// The field edges are children of the existing ScreenManager, 3.125 units left and right
		// of its center.
		ScreenManager screen = (ScreenManager)existing(typeof(ScreenManager));
		screen.blackLeft = obj("blackLeft", screen.transform, -3.125f, 0f).transform;
		screen.blackRight = obj("blackRight", screen.transform, 3.125f, 0f).transform;
		CanvasAnchor anchor = ui<CanvasAnchor>("CanvasAnchor", canvas);
		// The anchor's own RectTransform is stored on it.
		anchor.rect = anchor.GetComponent<RectTransform>();
		add<DragThresholdUtil>("DragThresholdUtil");
	}

	// my sun beside the tree at 40 km, its meeting and its panel
	static void sun()
	{
		// 40 segments above the 0.5 base, the same formula used for ground. The x of -1.8 puts it
		// left of the tree.
		mySun sun = add<mySun>("mySun", null, -1.8f, 0.5f + 40 * TreeVisibleManager.YDif_Child);
		sun.gameObject.AddComponent<Collider>().size = new Vector3(1.2f, 1.2f, 1f);
		// A tap invokes the script's "click" method through the delegate.
		sun.gameObject.AddComponent<event_Trigger_down>().eventCallback = new EventDelegate(sun, "click");
		sun.ani = sun.gameObject.AddComponent<Animator>();
		// The sphere, the effect, the progress bar and the conversation are all children of the
		// sun, so they move with it.
		sun.sphere = add<rotation_sun>("sphere", sun.transform).transform;
		sun.sun_effect = add<ParticleSystem>("sun_effect", sun.transform).transform;
		sun.sun_effect.gameObject.AddComponent<PanWM_sun>();
		sun.progbar = add<mProgbar>("progbar", sun.transform, 0f, -0.8f);
		sun.progbar.bar = obj("bar", sun.progbar.transform).transform;
		randomText hint = add<randomText>("randomText", sun.transform, 0f, 0.9f);
		// The hint uses the last two of the four meeting lines.
		hint.ids = new[] { "mySun_meet_3", "mySun_meet_4" };
		hint.gameObject.AddComponent<TextMesh>();
		conversation conv = add<conversation>("conversation", sun.transform);
		conv.strs = new[] { "mySun_meet_1", "mySun_meet_2", "mySun_meet_3", "mySun_meet_4" };
		// One face per line, all made from the same sprite id.
		conv.faces = System.Array.ConvertAll(conv.strs, id => new Sprite("mySun"));
		conv.panel = ui<RectTransform>("panel", conv.transform).gameObject;
		conv.label = ui<Text>("label", conv.panel.transform);
		conv.face = ui<Image>("face", conv.panel.transform);
		// The conversation starts hidden.
		conv.gameObject.SetActive(false);
		sun.conv_meet = conv;
		ui<ui_fallowObj>("ui_fallowObj", canvas).obj = sun.transform;
		// The "remain" text lives in the sun panel and carries its id for TextPoint.
		ui<Text>("remain", panels.penel_mySun.transform, 200f, 0f).gameObject.AddComponent<TextPoint>().id = "remain";
	}

	// fruitplanet1-5 orbiting high beside the tree; a tap opens the planet's panel
	static void fruitPlanets()
	{
		add<FruitPlanetManager>("FruitPlanetManager");
		for (int n = 1; n <= 5; n++)
		{
			// Planet n orbits at 80 + 10n segments above the base: planet 1 at 90 and planet 5 at
			// 130. Its speed is 10n, so from 10 to 50.
			Orbit orbit = add<Orbit>("Orbit", null, 0f, 0.5f + (80 + 10 * n) * TreeVisibleManager.YDif_Child);
			orbit.distance = 2.2f;
			orbit.speed = 10f * n;
			// The planet starts at the orbit's distance along x.
			SpriteRenderer planet = add<SpriteRenderer>("fruitplanet" + n, orbit.transform, orbit.distance, 0f);
			planet.gameObject.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);
			// Each planet passes its own name, "fruitplanet1" to "fruitplanet5", to
			// openFruitPlanet.
			planet.gameObject.AddComponent<eventTrigger_>().eventCallback = new EventDelegate(panels, "openFruitPlanet", "fruitplanet" + n);
			planet.gameObject.AddComponent<clickAndSound>().soundid = "click";
			planet.gameObject.AddComponent<loopScale>().amount = new Vector3(0.05f, 0.05f, 0f);
		}
		// panels stores the panel as a GameObject, so the script is fetched with GetComponent.
		panel_fruitplanet panel = panels.penel_fruitPlanet.GetComponent<panel_fruitplanet>();
		panel.text_cost = ui<Text>("text_cost", panel.transform, 0f, -60f);
		panel.text_cost.gameObject.AddComponent<Text_MoneyEnough>();
	}

	// the backgrounds' moving things, the labels of the HUD and a cage with its animal
	static void decorations()
	{
		// Created in cameraParts; found by name.
		Transform back = GameObject.Find("ParallaxLayer").transform;
		back.gameObject.AddComponent<setLayerName_Allchild>().name = "background";
		// Six moving pieces stand on the near layer, three units apart from height 6 to 21.
		add<rotate>("rotate", back, -2f, 6f).amount = new Vector3(0f, 0f, 30f);
		add<rotationUpdate>("rotationUpdate", back, 2f, 9f).amount = new Vector3(0f, 0f, -20f);
		add<rotate_pingpong>("rotate_pingpong", back, -1.5f, 12f).amount = new Vector3(0f, 0f, 15f);
		vibrate shake = add<vibrate>("vibrate", back, 1.5f, 15f);
		shake.amount = new Vector2(0.1f, 0.1f);
		shake.speed = 0.5f;
		Swing swing = add<Swing>("Swing", back, 0f, 18f);
		swing.swing = true;
		swing.speed = 20f;
		add<move>("move", back, 3f, 21f).amount = new Vector3(-0.5f, 0f, 0f);
		// Gives a SpriteRenderer to each child present at this point, that is, those added above.
		foreach (Transform child in back) child.gameObject.AddComponent<SpriteRenderer>();
		// Created in cameraParts; found by name.
		Transform sky = GameObject.Find("ParallaxLayer2").transform;
		sky.gameObject.AddComponent<test>();
		add<SpriteRenderer>("ColorChange", sky).gameObject.AddComponent<ColorChange>();
		add<TextMesh>("label_StarNum", sky, 2f, 3f).gameObject.AddComponent<label_StarNum>();
		ufo_animation ufo = add<ufo_animation>("ufo_animation", sky, 0f, 6f);
		ufo.speed = 1f;
		// randomDelayMax is an integer here, unlike the float fields set around it.
		ufo.randomDelayMax = 5;
		spriteChange lights = ufo.gameObject.AddComponent<spriteChange>();
		lights.sp = ufo.gameObject.AddComponent<SpriteRenderer>();
		lights.sprite = new[] { new Sprite("ufo_1"), new Sprite("ufo_2") };
		lights.delay = 0.5f;
		// These two sit under no parent, so they are not part of either parallax layer.
		add<destroyDelay>("destroyDelay", null, 0f, 2f).delay = 3f;
		ani_des leaf = add<ani_des>("ani_des", null, 1f, 2f);
		leaf.particle = leaf.gameObject.AddComponent<ParticleSystem>();
		leaf.gameObject.AddComponent<move>().amount = new Vector3(0f, -1f, 0f);
		Text vib = ui<Text>("vibraniumNumber", canvas, 360f, 1150f);
		vib.gameObject.AddComponent<vibraniumNumber>();
		// SetDirty receives the same Text it sits on.
		vib.gameObject.AddComponent<SetDirty>().m_graphic = vib;
		Text vibCost = ui<Text>("vibraniumEnough", canvas, 360f, 1100f);
		vibCost.text = "100";
		vibCost.gameObject.AddComponent<vibraniumEnough>();
		// The nested call builds the "Text_EnoughFruit" holder first, then a Text named "fruit1"
		// inside it.
		Text cost = ui<Text>("fruit1", ui<RectTransform>("Text_EnoughFruit", canvas, 360f, 1050f));
		cost.text = "10";
		cost.gameObject.AddComponent<Text_EnoughFruit>();
		Cage cage = add<Cage>("Cage", null, -2.2f, -1.1f);
		// One left and one right point, half a unit either side of the cage.
		cage.leftPos = new[] { obj("left", cage.transform, -0.5f, 0f).transform };
		cage.RightPos = new[] { obj("right", cage.transform, 0.5f, 0f).transform };
		SpriteRenderer animal = add<SpriteRenderer>("MoveInCage", cage.transform);
		animal.gameObject.AddComponent<MoveInCage>();
		animal.gameObject.AddComponent<Animator>();
		animal.gameObject.AddComponent<animationRandomStart>();
		sortOrder order = animal.gameObject.AddComponent<sortOrder>();
		// The animal is sorted in the "field" layer at order 5.
		order.layer = "field";
		order.order = 5;
		popupTextAni pop = add<popupTextAni>("popupTextAni", cage.transform, 0f, 0.8f);
		pop.text = pop.gameObject.AddComponent<TextMesh>();
		cage.gameObject.AddComponent<Collider>().size = new Vector3(1.4f, 1f, 1f);
		// A tap on the cage's collider calls pop with the text "!!!".
		cage.gameObject.AddComponent<clickcount>().eventCallback = new EventDelegate(pop, "pop", "!!!");
		add<putPrefabOnField>("putPrefabOnField");
	}
}
