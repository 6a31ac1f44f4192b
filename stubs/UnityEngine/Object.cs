// Stand-in for Unity's UnityEngine.Object, Component, Behaviour and MonoBehaviour: names, destroyed
// objects that compare equal to null, Instantiate's cloning, messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value ?? ""; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Prints the short type name, as in "Tree (GameObject)"; Unity's ToString gives the full
		/// name with its namespace, "Tree (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public int GetInstanceID() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) { if (!(obj is null)) Host.destroyLater(obj, t); }

		public static void DestroyImmediate(Object obj) { if (!(obj is null)) Host.destroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj) { GameObject go = obj as GameObject ?? (obj as Component)?.gameObject; if (go != null) go.transform.root.gameObject.keep = true; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, null, null); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, position, rotation); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, position, rotation); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, position, rotation); }

		/// <summary>
		/// Only Components registered in Host.components are searched, so asking for GameObject or
		/// another non-Component Object type always gives null or an empty array in this stub,
		/// while Unity's search also finds those types.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Host.components)
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component c in Host.components)
				if (!c.destroyed && c is T t && c.gameObject.activeInHierarchy) found.Add(t);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public bool CompareTag(string t) { return go.tag == t; }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { go.SendMessage(method, null, options); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (go != null && go.activeInHierarchy && !Host.loading) Host.call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && !destroyed && go.activeInHierarchy; } }

		internal bool awoken, started;
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float waitUntil;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.startCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string method, object value = null)
		{
			MethodInfo m = Host.FindMethod(GetType(), method, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
			return Host.startCoroutine(this, (IEnumerator)m.Invoke(this, value == null ? null : new object[] { value }), method);
		}

		public void StopCoroutine(string method) { Host.coroutines.ForEach(c => { if (c.owner == this && c.method == method) c.done = true; }); }

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		public void StopCoroutine(IEnumerator routine) { Host.coroutines.ForEach(c => { if (c.owner == this && c.stack.Contains(routine)) c.done = true; }); }

		public void StopAllCoroutines() { Host.coroutines.ForEach(c => { if (c.owner == this) c.done = true; }); }

		public void Invoke(string method, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = method, at = Time.time + time }); }

		public void InvokeRepeating(string method, float time, float repeatRate) { Host.invokes.Add(new Host.Invocation { owner = this, method = method, at = Time.time + time, repeat = repeatRate }); }

		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == this); }

		public void CancelInvoke(string method) { Host.invokes.RemoveAll(i => i.owner == this && i.method == method); }

		public bool IsInvoking(string method) { return Host.invokes.Exists(i => i.owner == this && i.method == method); }

		public static void print(object message) { Debug.Log(message); }
	}
}
