// Stand-in for the Unity player loop: loads a scene through the builder the start hands it, runs the
// life cycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke,
// delayed Destroy and touches, one frame (1/30 s of real time) per call to Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly object endOfFrame = new object();
		static int pendingLevel = -1;
		static GameObject pressed;

		public const float FrameTime = 1f / 30f;
		public static bool loading;
		public static int loadedLevel;
		// the start hands in what builds scene n, as Unity would load it
		public static Action<int> sceneLoader;
		// the UI object under the finger, for EventSystem.RaycastAll
		public static GameObject touchedUI;

		public static void LoadLevel(int level)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) destroyNow(go);
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			doomed.Clear();
			pendingLevel = -1;
			loadedLevel = level;
			Time.timeSinceLevelLoad = 0f;
			loading = true;
			try { sceneLoader(level); }
			finally { loading = false; }
			foreach (Component c in components.ToArray())
				if (c is Behaviour b && !b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) wake(b);
		}

		// every live object, inactive ones too, in creation order
		public static List<GameObject> AllObjects() { return objects.FindAll(o => !o.destroyed); }

		internal static void requestLevel(int level) { pendingLevel = level; }

		public static void Frame()
		{
			Time.frameCount++;
			// Each frame always counts 1/30 s, scaled by timeScale, whatever real time has passed.
			// Unity measures each frame's real duration.
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			Input.beginFrame();
			foreach (Coroutine c in coroutines) if (c.waiting == c) c.waiting = null;
			StartPending();
			sendTouch();
			each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
				if (!i.owner.destroyed && i.owner.gameObject.activeInHierarchy) call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.waiting != endOfFrame && ready(c)) step(c);
			each("LateUpdate");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.waiting == endOfFrame) step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); destroyNow(d.Key); }
			PlayerPrefs.flush();
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
		}

		// runs every Start still due, as Unity does before a new scene takes input;
		// what a Start creates starts in the same frame, before any Update
		public static void StartPending()
		{
			for (bool more = true; more; )
			{
				more = false;
				foreach (Component c in components.ToArray())
					if (c is Behaviour b && b.awoken && !b.started && b.isActiveAndEnabled) { b.started = more = true; call(b, "Start"); }
			}
		}

		static void each(string method)
		{
			foreach (Component c in components.ToArray())
				if (c is Behaviour b && b.started && b.isActiveAndEnabled) call(b, method);
		}

		public static void RunSeconds(float seconds)
		{
			float start = Time.time, real = 0f;
			while (Time.time - start < seconds - 0.0001f && (Time.timeScale > 0f || real < seconds)) { Frame(); real += FrameTime; }
		}

		// the finger goes down at a screen point; the next frame sends it to what lies under it
		public static void Touch(Vector3 screen) { Input.press(screen); pressed = null; touchState = 1; }
		public static void Move(Vector3 screen) { Input.mousePosition = screen; }
		public static void Release() { Input.release(); touchState = 2; }
		static int touchState;

		static void sendTouch()
		{
			if (touchState == 1)
			{
				RaycastHit hit;
				if (touchedUI == null && Physics.Raycast(Camera.main == null ? new Ray() : Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
				{
					pressed = hit.collider.gameObject;
					pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
					if (!pressed.destroyed) pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (touchState == 2)
			{
				GameObject was = pressed;
				pressed = null;
				if (was != null && !was.destroyed && was.activeInHierarchy)
				{
					was.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
					was.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					RaycastHit hit;
					if (was.activeInHierarchy && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == was)
						was.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
				}
				touchedUI = null;
			}
			touchState = 0;
		}

		public static void Quit()
		{
			foreach (Component c in components.ToArray())
				if (c is Behaviour b && !b.destroyed) call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// starts again with no objects, as at the program's start (tests)
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) destroyNow(go);
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			pendingLevel = -1;
			touchedUI = pressed = null;
			touchState = 0;
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Input.clear();
			PlayerPrefs.reload();
		}

		// a method of the type or its bases, any visibility, with that many parameters (-1: any)
		public static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters)) return m;
			return null;
		}

		internal static object call(Behaviour b, string method, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), method, args.Length);
			if (m == null) return null;
			try
			{
				object r = m.Invoke(b, args.Length == 0 ? null : args);
				if (r is IEnumerator e && b is MonoBehaviour mb) startCoroutine(mb, e, null);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
		}

		internal static void wake(Behaviour b)
		{
			b.awoken = true;
			call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) call(b, "OnEnable");
		}

		internal static void activationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour b) || b.destroyed) continue;
				if (active) { if (!b.awoken) wake(b); else if (b.enabled) call(b, "OnEnable"); }
				else
				{
					if (b.awoken && b.enabled) call(b, "OnDisable");
					coroutines.ForEach(r => { if (r.owner == b) r.done = true; });
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && !child.destroyed) activationChanged(child.gameObject, active);
		}

		internal static void destroyLater(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void destroyNow(Object obj)
		{
			if (obj.destroyed) return;
			// A Transform component skips the component branch below and is only flagged destroyed
			// while its object keeps it. Unity refuses to destroy a Transform and logs an error.
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) destroyComponent(c, active);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform)) { destroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void destroyComponent(Component c, bool active)
		{
			if (c is Behaviour b && b.awoken)
			{
				if (active && b.enabled) call(b, "OnDisable");
				call(b, "OnDestroy");
			}
			c.destroyed = true;
			components.Remove(c);
			coroutines.ForEach(r => { if (r.owner == c) r.done = true; });
			invokes.RemoveAll(i => i.owner == c);
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			step(c);
			return c;
		}

		static bool ready(Coroutine c)
		{
			if (c.waiting is Coroutine inner) return inner.done;
			if (c.waiting is WaitForSeconds) return Time.time >= c.waitUntil;
			return c.waiting != c;
		}

		static void step(Coroutine c)
		{
			c.waiting = null;
			while (!c.done && c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); c.done = true; break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
				// Any other yielded object, such as WaitUntil, WaitWhile or a
				// CustomYieldInstruction, is treated like null and resumes next frame. Unity waits
				// on those until their condition holds.
				c.waiting = y is WaitForEndOfFrame ? endOfFrame : y is Coroutine || y is WaitForSeconds ? y : null;
				// a coroutine that yields null waits for the next frame
				if (c.waiting == null) c.waiting = c;
				return;
			}
			c.done = true;
		}

	}
}
