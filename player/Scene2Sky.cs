using UnityEngine;

// Scene 2, the sky and the rewards: birds with chests (bird0 the crow), the bird catcher, clouds, the
// cloud machine, the aurora and the rewarded ad boxes.
public static partial class Scenes
{
	static partial void sky()
	{
		birdManager birds = add<birdManager>("birdManager");
		birds.prefab_bird = new GameObject[15];
		for (int n = 0; n <= 14; n++)
		{
			bird b = n == 0 ? prefab<crow>("bird0") : prefab<bird>("bird" + n);
			b.gameObject.AddComponent<Collider>().size = new Vector3(0.6f, 0.6f, 1f);
			birds.prefab_bird[n] = b.gameObject;
		}
		birdCatcher catcher = add<birdCatcher>("birdCatcher", null, 1.8f, 0f);
		catcher.gameObject.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);
		catcher.panel = ui<birdcatcher_panel>("birdcatcher_panel", canvas, 600f, 640f).gameObject;

		cloudManager clouds = add<cloudManager>("cloudManager");
		cloud c = prefab<cloud>("cloud");
		c.gameObject.AddComponent<Collider>().size = new Vector3(1.5f, 0.8f, 1f);
		c.sprite = add<SpriteRenderer>("sprite", c.transform).gameObject;
		c.cloudSprite = new[] { new Sprite("cloud1"), new Sprite("cloud2"), new Sprite("cloud3") };
		c.hitpos = obj("hitpos", c.transform, 0f, -0.8f).transform;
		clouds.prefab_cloud = c.gameObject;
		add<cloudMachine>("cloudMachine", null, -1.8f, 1.9f).gameObject.AddComponent<Collider>().size = new Vector3(1f, 1f, 1f);

		// touching the aurora completes quest14 and shows the time to the next cloud wind
		orora aurora = add<orora>("orora", null, 0f, 125f);
		aurora.icon_cloud = obj("icon_cloud", aurora.transform);
		aurora.icon_cloud.SetActive(false);
		aurora.gameObject.AddComponent<Collider>().size = new Vector3(5f, 2f, 1f);
		aurora.gameObject.AddComponent<eventTrigger_>().eventCallback = new EventDelegate((QuestCenter)existing(typeof(QuestCenter)), "SetOroraTouch");
		aurora.gameObject.AddComponent<eventTrigger_>().eventCallback = new EventDelegate(panels, "openOrora");

		ui<AdsBox>("AdsBox", canvas, 80f, 1000f);
		ui<AdsBox2>("AdsBox2", canvas, 80f, 880f);
	}
}
