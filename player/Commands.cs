/*
 * Runs typed lines against the running scene as a player would, one line per call. It splits each
 * line into a command word and arguments, then touches, drags, presses keys, calls script methods
 * or prints an object's texts through Host, stepping frames after each action. Find resolves a
 * name or slash path among all objects and prefers an active match. Bad input is printed as an
 * "error:" line instead of being thrown, so a script of commands keeps running past a mistake.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The typed commands of the start (DESIGN.md): each line drives the running scene as a player would.
public static class Commands
{
	// runs one line; false when the line asks to stop
	public static bool Run(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with # do nothing and never reach Host.StartPending.
		if (line.Length == 0 || line.StartsWith("#")) return true;
		// Runs of spaces or tabs count as one separator, so "tap   Notice" gives ["tap",
		// "Notice"]. The trimmed line is non-empty, so w[0] always exists.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		Host.StartPending();
		try
		{
			switch (w[0])
			{
				case "quit": return false;
				// A missing or non-numeric argument surfaces as IndexOutOfRangeException or
				// FormatException, both caught below.
				case "wait": Host.RunSeconds(num(w[1])); break;
				case "tap": touch(w, 0f); break;
				// The last word is the hold time, so "hold 1 2 0.5" holds world point (1, 2) for
				// half a second.
				case "hold": touch(w, num(w[w.Length - 1])); break;
				case "drag": drag(num(w[1]), num(w[2]), num(w[3]), num(w[4]), num(w[5])); break;
				// Words after the method name are rejoined with single spaces into one argument:
				// "press Shop buy big apple" passes "big apple".
				case "press": press(w[1], w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null); break;
				case "key": Input.PressKey(w[1]); Host.Frame(); break;
				case "show": show(w[1]); break;
				default: error("no command " + w[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { error("missing argument: " + line); }
		catch (FormatException) { error("not a number: " + line); }
		catch (MissingException e) { error(e.Message); }
		// Errors also return true, so only quit or the end of input stops the reading loop.
		return true;
	}

	class MissingException : Exception { public MissingException(string m) : base(m) { } }

	static void error(string message) { Console.Out.WriteLine("error: " + message); }

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// an object by name or path; objects kept under "prefabs" are not in the scene
	public static GameObject Find(string name)
	{
		string[] path = name.Split('/');
		GameObject found = null;
		foreach (GameObject go in Host.AllObjects())
		{
			// Only the first path segment is compared with object names, and anything rooted under
			// "prefabs" is skipped. The rest of the path is then looked up below that object, so
			// "Canvas/Notice/panel" finds Notice/panel under each object named Canvas.
			if (go.name != path[0] || go.transform.root.name == "prefabs") continue;
			Transform t = path.Length == 1 ? go.transform : go.transform.Find(name.Substring(path[0].Length + 1));
			if (t == null) continue;
			// The first active match wins. An inactive match is kept only as a fallback, so show
			// can still report hidden objects.
			if (t.gameObject.activeInHierarchy) return t.gameObject;
			if (found == null) found = t.gameObject;
		}
		if (found == null) throw new MissingException("no object " + name);
		return found;
	}

	static Vector3 screenOf(GameObject go)
	{
		// UI objects already have screen-space positions. World objects are projected through the
		// main camera.
		if (go.transform is RectTransform) return go.transform.position;
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	static void touch(string[] w, float seconds)
	{
		// The command word is not counted, and for hold the trailing time is not counted either.
		// For example, "tap 1 2" gives 2 arguments (a world point), "tap Notice" gives 1, and
		// "hold Notice 1" gives 1.
		int args = w.Length - (seconds > 0f || w[0] == "hold" ? 2 : 1);
		Vector3 screen;
		if (args == 2) screen = Camera.main.WorldToScreenPoint(new Vector3(num(w[1]), num(w[2]), 0f));
		else
		{
			GameObject go = Find(w[1]);
			screen = screenOf(go);
			// Touched UI objects are recorded in Host.touchedUI.
			if (go.transform is RectTransform) Host.touchedUI = go;
		}
		Host.Touch(screen);
		Host.Frame();
		if (seconds > 0f) Host.RunSeconds(seconds);
		Host.Release();
		Host.Frame();
	}

	static void drag(float x1, float y1, float x2, float y2, float seconds)
	{
		Camera cam = Camera.main;
		Vector3 from = cam.WorldToScreenPoint(new Vector3(x1, y1, 0f)), to = cam.WorldToScreenPoint(new Vector3(x2, y2, 0f));
		Host.Touch(from);
		Host.Frame();
		// There is at least one move, even for a zero time. With a frame time of 0.02, a drag of
		// 0.5 seconds gives 25 moves.
		int frames = Math.Max(1, (int)Math.Round(seconds / Host.FrameTime));
		for (int i = 1; i <= frames; i++)
		{
			// The fraction runs from 1/frames up to exactly 1, so the last move lands on the end
			// point.
			Host.Move(from + (to - from) * ((float)i / frames));
			Host.Frame();
		}
		Host.Release();
		Host.Frame();
	}

	static void press(string name, string method, string arg)
	{
		GameObject go = Find(name);
		// Unlike show, press refuses inactive objects.
		if (!go.activeInHierarchy) throw new MissingException(name + " is not active");
		bool called = false;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			// The method is matched on the number of parameters: one when an argument was typed,
			// otherwise none.
			MethodInfo m = Host.FindMethod(script.GetType(), method, arg == null ? 0 : 1);
			if (m == null) continue;
			called = true;
			object[] args = arg == null ? null : new[] { convert(arg, m.GetParameters()[0].ParameterType) };
			// Every script with a match is called, not just the first. An exception thrown inside
			// a call is logged and the loop moves on.
			try { m.Invoke(script, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
		if (!called) throw new MissingException("no method " + method + " on " + name);
		Host.Frame();
	}

	static object convert(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		// Enum names match case-insensitively. Other non-string types go through bool.Parse or an
		// invariant-culture ChangeType.
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		if (type == typeof(bool)) return bool.Parse(arg);
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static void show(string name)
	{
		GameObject go = Find(name);
		Console.Out.WriteLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive"));
		// Passing true includes inactive descendants, which are printed with "(hidden)".
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			// A Text component is preferred over a TextMesh on the same object.
			string text = t.GetComponent<Text>() != null ? t.GetComponent<Text>().text : t.GetComponent<TextMesh>() != null ? t.GetComponent<TextMesh>().text : null;
			if (text != null)
				Console.Out.WriteLine("  " + path(t, go.transform) + (t.gameObject.activeInHierarchy ? "" : " (hidden)") + ": " + text.Replace("\n", "\\n"));
		}
	}

	static string path(Transform t, Transform top)
	{
		// The path is built upward until it reaches the shown object or a root, so a text at
		// Notice/panel/text under Notice prints as "Notice/panel/text".
		return t == top || t.parent == null ? t.name : path(t.parent, top) + "/" + t.name;
	}
}
