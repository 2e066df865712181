// Stand-in for the Unity engine (UnityEngine): what its serializer does for the scripts. Adding a component
// fills its null serialized fields; Instantiate copies a hierarchy with its serialized fields, pointing
// references inside the hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Reflects over the fields declared below the engine's base classes. FillDefaults gives null
	/// serialized strings, arrays, lists and plain classes empty values. Clone builds the whole
	/// copied hierarchy first, so the map holds every original-to-copy pair before CopyFields
	/// remaps references through it.
	/// </summary>
	static class Cloner
	{
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
				&& t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return f;
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			return !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
		}

		// A [Serializable] class of the game's or a plugin's, which Unity stores by value.
		static bool Plain(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? string.Empty).StartsWith("System")
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		internal static void FillDefaults(object o, int depth)
		{
			// Nesting stops after five levels of plain classes, fewer than the ten levels Unity's
			// serializer allows.
			if (depth > 4) return;
			foreach (FieldInfo f in Fields(o.GetType()).Where(f => Serialized(f) && f.GetValue(o) == null))
			{
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(string)) v = string.Empty;
				else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
				else if (Plain(t))
				{
					v = Activator.CreateInstance(t, true);
					FillDefaults(v, depth + 1);
				}
				if (v != null) f.SetValue(o, v);
			}
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(original, null, map);
			foreach (KeyValuePair<object, object> pair in map.ToList())
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				Behaviour b = from as Behaviour;
				if (b != null) ((Behaviour)pair.Value).isEnabled = b.isEnabled;
				CopyFields(from, pair.Value, map);
			}
			return root;
		}

		static GameObject CloneTree(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			RectTransform rect = from.transform as RectTransform;
			GameObject go = new GameObject(from.name, rect != null ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.tag = from.tag;
			go.layer = from.layer;
			go.active = from.active;
			Transform t = go.transform;
			t.localPosition = from.transform.localPosition;
			t.localRotation = from.transform.localRotation;
			t.localScale = from.transform.localScale;
			if (rect != null)
			{
				((RectTransform)t).anchoredPosition = rect.anchoredPosition;
				((RectTransform)t).rect = rect.rect;
			}
			if (parent != null)
			{
				t.parentInternal = parent;
				parent.children.Add(t);
			}
			map[from] = go;
			map[from.transform] = t;
			foreach (Component c in from.components.Skip(1)) map[c] = go.Attach(c.GetType());
			foreach (Transform child in from.transform.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		// The engine's own components copy their whole state; the scripts their serialized fields.
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				if (f.DeclaringType.Assembly != typeof(Object).Assembly && !Serialized(f)) continue;
				object v;
				if (Copy(f.GetValue(from), map, out v)) f.SetValue(to, v);
			}
		}

		static bool Copy(object value, Dictionary<object, object> map, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsValueType) return true;
			if (value is Object)
			{
				object mapped;
				if (map.TryGetValue(value, out mapped)) result = mapped;
				return true;
			}
			if (value is Events.UnityEvent)
			{
				// The copy gets a fresh, empty event, so persistent listeners set on the original
				// are lost, unlike Unity, whose Instantiate keeps them.
				result = Activator.CreateInstance(value.GetType(), true);
				return true;
			}
			if (value is Delegate)
			{
				result = null;
				return true;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object v;
					Copy(array.GetValue(i), map, out v);
					copy.SetValue(v, i);
				}
				result = copy;
				return true;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object v;
					Copy(item, map, out v);
					copy.Add(v);
				}
				result = copy;
				return true;
			}
			if (!Plain(type)) return false;
			result = Activator.CreateInstance(type, true);
			CopyFields(value, result, map);
			return true;
		}
	}
}
