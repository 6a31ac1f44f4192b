using UnityEngine;
using UnityEngine.UI;

// Scene 2's story: the quest panels, the little prince and the grown-ups with their gems, the
// blackholes, the UFO, the bird expert and Dende. Characters stand beside the tree at their km.
public static partial class Scenes
{
	static partial void story()
	{
		quests();
		prince();
		grownups();
		blackholes();
		visitors();
	}

	static float storyY(int height)
	{
		return 0.5f + height * TreeVisibleManager.YDif_Child;
	}

	// a character the player taps: its script and a box to touch
	static T storyCharacter<T>(string name, float x, int height) where T : Component
	{
		T c = add<T>(name, null, x, storyY(height));
		c.gameObject.AddComponent<Collider>();
		return c;
	}

	// a conversation of the pages id_1..id_n, hidden until its character starts it
	static conversation storyConversation(Component owner, string field, string id, int pages)
	{
		conversation c = add<conversation>(field, owner.transform);
		c.strs = new string[pages];
		c.faces = new Sprite[pages];
		for (int i = 0; i < pages; i++) c.strs[i] = id + "_" + (i + 1);
		c.panel = ui<RectTransform>("panel", c.transform).gameObject;
		c.label = ui<Text>("label", c.panel.transform);
		c.face = ui<Image>("face", c.panel.transform);
		c.gameObject.SetActive(false);
		return c;
	}

	// a bird that opens a chest of money and then calls its event
	static GameObject storyEventBird(Transform owner, string field, float x, int height, int money, MonoBehaviour target, string method)
	{
		eventTrigger bird = add<eventTrigger>(field, owner);
		bird.transform.position = new Vector3(x, storyY(height), 0f);
		bird.gameObject.AddComponent<Collider>();
		bird.moneyValue = money;
		bird.eventCallback = new EventDelegate(target, method);
		return bird.gameObject;
	}

	// QuestCenter's quests, each shown by a ClickQuest with its text: the first ones in panel_QUEST,
	// the later ones in panel_QUEST2
	static void quests()
	{
		for (int n = 1; n <= 36; n++)
		{
			if (n == 3 || n == 5) continue;
			ClickQuest quest = ui<ClickQuest>("quest" + n, (n <= 17 ? panels.panel_QUEST : panels.panel_QUEST2).transform, 360f, 1100f - (n - 1) % 17 * 60f);
			quest.id = "quest" + n;
			quest.ani = quest.gameObject.AddComponent<Animator>();
			quest.gameObject.AddComponent<Text>();
			quest.gameObject.AddComponent<TextPoint>().id = quest.id;
		}
	}

	// the little prince at 114 km with the gems he holds, and his quest panel
	static void prince()
	{
		LittlePrince prince = storyCharacter<LittlePrince>("LittlePrince", 2.5f, 114);
		prince.ani = prince.gameObject.AddComponent<Animator>();
		prince.camPos = prince.transform;
		prince.convMeet = storyConversation(prince, "convMeet", "LittlePrince_meet", 9);
		prince.convGetAllGem = storyConversation(prince, "convGetAllGem", "LittlePrince_gem", 8);
		panel_littlePrince quest = panels.panel_LittlePrinceQuest.GetComponent<panel_littlePrince>();
		prince.gems = new GameObject[6];
		quest.stones = new GameObject[6];
		for (int n = 1; n <= 6; n++)
		{
			prince.gems[n - 1] = obj("stone" + n, prince.transform, -0.6f + n * 0.2f, 0.6f);
			quest.stones[n - 1] = ui<RectTransform>("stone" + n, quest.transform, 100f * n, 600f).gameObject;
		}
		quest.panel_explain = ui<RectTransform>("panel_explain", quest.transform).gameObject;
		quest.panel_explain.SetActive(false);
	}

	// the grown-ups on their planets above the prince, each with a gem to give; King wants his two
	// rats back, the others want their blackhole closed
	static void grownups()
	{
		King king = storyCharacter<King>("King", -2.5f, 127);
		king.conv_firstMeet = storyConversation(king, "conv_firstMeet", "King_meet", 4);
		king.conv_complete = storyConversation(king, "conv_complete", "King_complete", 3);
		king.Rat = new GameObject[2];
		king.RatOnSpace = new GameObject[2];
		for (int n = 1; n <= 2; n++)
		{
			king.Rat[n - 1] = obj("Rat" + n, king.transform, 0.3f * n, -0.6f);
			eventTrigger_ rat = storyCharacter<eventTrigger_>("rat" + n, 3f - 6f * (n - 1), 150 + 40 * n);
			rat.eventCallback = new EventDelegate(king, "increaseRat", rat.gameObject);
			king.RatOnSpace[n - 1] = rat.gameObject;
		}
		BussinessMan businessman = storyCharacter<BussinessMan>("BussinessMan", 2.5f, 130);
		businessman.conv_firstMeet = storyConversation(businessman, "conv_firstMeet", "BussinessMan_meet", 4);
		businessman.conv_complete = storyConversation(businessman, "conv_complete", "BussinessMan_complete", 3);
		Conceit conceit = storyCharacter<Conceit>("Conceit", -2.5f, 133);
		conceit.conv_firstMeet = storyConversation(conceit, "conv_firstMeet", "Conceit_meet", 6);
		conceit.conv_complete = storyConversation(conceit, "conv_complete", "Conceit_complete", 3);
		conceit.ani = conceit.gameObject.AddComponent<Animator>();
		conceitFlash flash = conceit.gameObject.AddComponent<conceitFlash>();
		flash.ani = conceit.ani;
		// the train's clip: its admirers arrive and flash their cameras, and leave again
		conceit.train = obj("train", conceit.transform, -1.5f, 0f);
		Animator clip = conceit.train.AddComponent<Animator>();
		clip.AddEvent("Thankyou", 10f);
		clip.AddEvent("byebye", 15f);
		Conceit_TrainArrive arrive = conceit.train.AddComponent<Conceit_TrainArrive>();
		arrive.arrive.Add(new EventDelegate(flash, "thank"));
		arrive.arrive.Add(new EventDelegate(flash, "StartFlash"));
		arrive.buybuy.Add(new EventDelegate(flash, "StopFlash"));
		flash.flashAni = new Animator[3];
		for (int n = 1; n <= 3; n++) flash.flashAni[n - 1] = add<Animator>("flash" + n, conceit.train.transform, 0.4f * n, 0.3f);
		conceit.train.SetActive(false);
		LightMan lightman = storyCharacter<LightMan>("LightMan", 2.5f, 136);
		lightman.conv_firstMeet = storyConversation(lightman, "conv_firstMeet", "LightMan_meet", 4);
		lightman.conv_complete = storyConversation(lightman, "conv_complete", "LightMan_complete", 3);
		lightman.ani = lightman.gameObject.AddComponent<Animator>();
		lightman.mask = lightman.gameObject.AddComponent<ToJ.Mask>();
		Drunken drunken = storyCharacter<Drunken>("Drunken", -2.5f, 139);
		drunken.conv_firstMeet = storyConversation(drunken, "conv_firstMeet", "Drunken_meet", 4);
		drunken.conv_complete = storyConversation(drunken, "conv_complete", "Drunken_complete", 3);
		drunken.truck = add<Animator>("truck", drunken.transform, -1.5f, 0f).gameObject;
		drunken.truck.SetActive(false);
		drunken.bottle = new GameObject[3];
		for (int n = 1; n <= 3; n++) drunken.bottle[n - 1] = obj("bottle" + n, drunken.transform, 0.3f * n, -0.4f);
		StoneState.Instance.adults = new[] { king.gameObject, businessman.gameObject, conceit.gameObject, lightman.gameObject, drunken.gameObject };
		// a planet whose keeper thanks the player for fruit
		unloadFruit keeper = add<unloadFruit>("unloadFruit", null, 2.5f, storyY(142));
		keeper.fruitid = "fruit10";
		keeper.amount = 100;
		keeper.ani = keeper.gameObject.AddComponent<Animator>();
	}

	// blackhole1-4 above the planets, each fed with the fruit that ripens near it
	static void blackholes()
	{
		blackhallManager manager = add<blackhallManager>("blackhallManager");
		blackholefruit fruit = prefab<blackholefruit>("blackholefruit");
		fruit.ani = fruit.gameObject.AddComponent<Animator>();
		fruit.sprite = fruit.gameObject.AddComponent<SpriteRenderer>();
		manager.prefab_blackhallFruit = fruit.gameObject;
		manager.blackholes = new GameObject[4];
		for (int n = 1; n <= 4; n++)
		{
			blackhall hole = storyCharacter<blackhall>("blackhole" + n, n % 2 == 1 ? 2.5f : -2.5f, 120 + 40 * n);
			hole.transform.SetParent(manager.transform, true);
			hole.id = "blackhole" + n;
			hole.needfruitid = "fruit" + (11 + n);
			hole.maxHp = 300 * n;
			hole.text_remain = add<TextMesh>("text_remain", hole.transform);
			hole.sprite = hole.gameObject.AddComponent<SpriteRenderer>();
			hole.ani = hole.gameObject.AddComponent<Animator>();
			manager.blackholes[n - 1] = hole.gameObject;
		}
	}

	// the UFO that lands at 50 km, the bird expert and his zoo on the ground, and Dende at 400 km
	static void visitors()
	{
		ufo_event ufo = add<ufo_event>("ufo_event", null, 1.5f, storyY(50));
		ufo.ani = ufo.gameObject.AddComponent<Animator>();
		ufo.conv = storyConversation(ufo, "conv", "ufo_event_meet", 3);
		ufo.triggerBird = storyEventBird(ufo.transform, "triggerBird", -2.5f, 45, 5000, ufo, "ufpAppear");

		birdExpert expert = add<birdExpert>("birdExpert");
		expert.conv = storyConversation(expert, "conv", "birdExpert_meet", 4);
		expert.zoo = obj("zoo", expert.transform, -3.5f, 0.5f);
		expert.birds = new GameObject[15];
		for (int n = 0; n <= 14; n++) expert.birds[n] = obj("bird" + n, expert.zoo.transform, -0.8f + n % 5 * 0.4f, n / 5 * 0.4f);
		expert.expert = obj("expert", expert.transform, 6f, 0.3f);
		expert.expert.AddComponent<Collider>();
		expert.expert.AddComponent<eventTrigger_>().eventCallback = new EventDelegate(panels, "openBirdExpert");
		expert.expertposition = obj("expertposition", expert.transform, 2.5f, 0.3f).transform;
		expert.eventBird = storyEventBird(expert.transform, "eventBird", 2.5f, 12, 1000, expert, "birdExpert_Appear");

		Dende dende = storyCharacter<Dende>("Dende", 2.5f, 400);
		dende.conv_firstMeet = storyConversation(dende, "conv_firstMeet", "Dende_meet", 4);
	}
}
