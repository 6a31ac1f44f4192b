using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds what Unity would load from the game's three scenes: 0 the title, 1 the opening, 2 the game.
// Each scene names only ids, numbers and the links that matter; deserialise fills the rest as Unity's
// loader would. Prefabs are active objects under the inactive "prefabs" object.
public static partial class Scenes
{
	static GameObject prefabs;

	public static void Load(int level)
	{
		camera();
		if (level == 0) title();
		else if (level == 1) opening();
		else game();
		deserialise();
	}

	static void camera()
	{
		GameObject cam = new GameObject("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
	}

	static void title()
	{
		mainscreen screen = add<mainscreen>("mainscreen");
		screen.text = ui<Text>("text", screen.transform);
		screen.loading = obj("loading", screen.transform);
		screen.loading.SetActive(false);
		add<scenechange>("btn_clearData").sceneid = 0;
	}

	static void opening()
	{
		add<opnning>("opnning");
		add<openning>("openning");
	}

	// an object at a world point
	static GameObject obj(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static T add<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
	{
		return obj(name, parent, x, y).AddComponent<T>();
	}

	// a UI object: its position is in screen pixels
	static T ui<T>(string name, Transform parent, float x = 0f, float y = 0f) where T : Component
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return typeof(T) == typeof(RectTransform) ? go.GetComponent<T>() : go.AddComponent<T>();
	}

	// a prefab kept under the inactive "prefabs" object
	static T prefab<T>(string name) where T : Component
	{
		if (prefabs == null)
		{
			prefabs = new GameObject("prefabs");
			prefabs.SetActive(false);
		}
		return add<T>(name, prefabs.transform);
	}

	// what Unity's loader gives a field the scene leaves unset: "" for a string, an empty array or
	// list, a new child object (with the component) named after the field, the scene's one instance
	// for a game script that already stands in it
	static void deserialise()
	{
		Queue<Component> todo = new Queue<Component>();
		foreach (GameObject go in Host.AllObjects())
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) todo.Enqueue(script);
		while (todo.Count > 0)
		{
			Component script = todo.Dequeue();
			if (script.GetType().Assembly != typeof(Tree).Assembly) continue;
			for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Cloner.IsSerialized(f) || f.GetValue(script) != null) continue;
					Type type = f.FieldType;
					// a link hidden from the inspector cannot be set in the scene
					if (typeof(UnityEngine.Object).IsAssignableFrom(type) && f.IsDefined(typeof(HideInInspector))) continue;
					object value = null;
					if (type == typeof(string)) value = "";
					else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
					else if (type.IsGenericType || !typeof(UnityEngine.Object).IsAssignableFrom(type)) value = type.IsAbstract ? null : Activator.CreateInstance(type);
					else if (type == typeof(GameObject)) value = obj(f.Name, script.transform);
					else if (type == typeof(Transform)) value = obj(f.Name, script.transform).transform;
					else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
					{
						value = singleton(type) ? existing(type) : null;
						if (value == null)
						{
							bool isUi = type.Namespace == "UnityEngine.UI" || type == typeof(RectTransform);
							GameObject child = isUi ? ui<RectTransform>(f.Name, script.transform).gameObject : obj(f.Name, script.transform);
							Component c = type == typeof(RectTransform) ? child.transform : child.AddComponent(type);
							todo.Enqueue(c);
							value = c;
						}
					}
					f.SetValue(script, value);
				}
		}
	}

	static bool singleton(Type type)
	{
		for (Type t = type; t != null; t = t.BaseType)
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Singleton<>)) return true;
		return false;
	}

	static Component existing(Type type)
	{
		foreach (GameObject go in Host.AllObjects())
		{
			Component c = go.GetComponent(type);
			if (c != null) return c;
		}
		return null;
	}
}
