// Stand-in for the iTween plug-in: moves a position, scale or colour linearly over the frames, then sends oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	// Ease types are taken and ignored: every tween runs linearly.
	public enum EaseType
	{
		easeInOutCubic,
		easeInExpo
	}

	string type;
	Hashtable args;
	float delay;
	float time;
	float elapsed;
	bool running;
	Vector3 from;
	Vector3 to;
	List<Component> painted = new List<Component>();
	List<Color> fromColors = new List<Color>();

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, new Hashtable { { "position", position }, { "time", time } });
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, new Hashtable { { "scale", scale }, { "time", time } });
	}

	public static void ColorTo(GameObject target, Color color, float time)
	{
		Launch(target, "color", new Hashtable { { "color", color }, { "time", time } });
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "color", args);
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Launch(target, "punchscale", new Hashtable { { "amount", amount }, { "time", time } });
	}

	// As in iTween, a new tween replaces the one of the same kind already on the object.
	static void Launch(GameObject target, string type, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
		{
			if (old.type == type)
			{
				old.enabled = false;
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
	}

	void Update()
	{
		delay -= Time.deltaTime;
		if (delay > 0)
			return;
		if (!running)
			Begin();
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1);
		if (type == "move")
			transform.position = Vector3.Lerp(from, to, t);
		else if (type == "scale")
			transform.localScale = Vector3.Lerp(from, to, t);
		else if (type == "punchscale")
			transform.localScale = from + to * (1 - Math.Abs(2 * t - 1));
		else
		{
			for (int i = 0; i < painted.Count; i++)
			{
				Color a = fromColors[i];
				Color b = TargetColor(a);
				SetColor(painted[i], new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t)));
			}
		}
		if (t < 1)
			return;
		Destroy(this);
		GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		if (args.ContainsKey("oncomplete"))
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	// The start values are taken when the tween starts, after its delay. Colours change on the object and its children.
	void Begin()
	{
		running = true;
		if (type == "move")
		{
			from = transform.position;
			to = args["position"] is Transform ? ((Transform)args["position"]).position : (Vector3)args["position"];
		}
		else if (type == "color")
		{
			painted.AddRange(GetComponentsInChildren<SpriteRenderer>());
			painted.AddRange(GetComponentsInChildren<Image>());
			painted.AddRange(GetComponentsInChildren<Text>());
			painted.AddRange(GetComponentsInChildren<TextMesh>());
			foreach (Component c in painted)
				fromColors.Add(GetColor(c));
		}
		else
		{
			from = transform.localScale;
			to = (Vector3)(type == "scale" ? args["scale"] : args["amount"]);
		}
	}

	Color TargetColor(Color start)
	{
		Color c = args.ContainsKey("color") ? (Color)args["color"] : start;
		if (args.ContainsKey("alpha"))
			c = new Color(c.r, c.g, c.b, Convert.ToSingle(args["alpha"]));
		return c;
	}

	static Color GetColor(Component c)
	{
		if (c is SpriteRenderer)
			return ((SpriteRenderer)c).color;
		if (c is Image)
			return ((Image)c).color;
		if (c is Text)
			return ((Text)c).color;
		return ((TextMesh)c).color;
	}

	static void SetColor(Component c, Color color)
	{
		if (c is SpriteRenderer)
			((SpriteRenderer)c).color = color;
		else if (c is Image)
			((Image)c).color = color;
		else if (c is Text)
			((Text)c).color = color;
		else
			((TextMesh)c).color = color;
	}
}
