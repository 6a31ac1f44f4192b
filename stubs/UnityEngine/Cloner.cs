// Stand-in for Unity's serialisation as Instantiate uses it: the whole hierarchy is rebuilt with
// fresh components, their serialised fields copied, and references inside the original pointed at
// their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = Host.loading;
			Host.loading = true;
			GameObject copy;
			try
			{
				copy = copyTree(src, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component c) copyFields(c, (Component)pair.Value, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
				if (parent != null) copy.transform.SetParent(parent, position.HasValue);
				if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			}
			finally { Host.loading = wasLoading; }
			if (!Host.loading && copy.activeInHierarchy)
				foreach (Behaviour b in copy.GetComponentsInChildren<Behaviour>())
					if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Host.wake(b);
			return original is GameObject ? copy : map[original];
		}

		static GameObject copyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) copyTree(child.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.Name == "children" && t == typeof(Transform) || f.Name == "_parent") continue;
					if (IsSerialized(f)) f.SetValue(to, convert(f.GetValue(from), map));
				}
		}

		// what Unity keeps of a field: a script keeps its public and [SerializeField] fields, the engine's
		// own components all of theirs, each of a type Unity can serialise
		public static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsNotSerialized) return false;
			bool engine = f.DeclaringType.Assembly == typeof(Object).Assembly;
			if (!engine && (f.IsInitOnly || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) return false;
			return serializable(f.FieldType);
		}

		static bool serializable(Type t)
		{
			if (t.IsArray) return serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return serializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || typeof(ICollection).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
			return t.IsValueType || t.IsSerializable;
		}

		static object convert(object v, Dictionary<Object, Object> map)
		{
			// A null array, list or plain serialisable object stays null in the clone, whereas
			// Unity's serialiser turns each of these into an empty array, an empty list or a new
			// instance.
			if (v == null) return null;
			if (v is Object o) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(convert(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) n.Add(convert(e, map));
				return n;
			}
			if (v is string || v.GetType().IsValueType) return v;
			// A plain object is copied here to any nesting depth, whereas Unity's serialiser stops
			// at a fixed depth limit.
			object copy = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!f.IsStatic) f.SetValue(copy, convert(f.GetValue(v), map));
			return copy;
		}
	}
}
