// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy, resources and
// time. No rendering, audio or physics; messages are sent by name by the frame loop in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}

		// Copies the whole hierarchy, named "<name>(Clone)", then wakes it when active.
		static Object Instantiate(Object original, Action<Transform> place)
		{
			// A null original fails here with a NullReferenceException, while Unity throws an
			// ArgumentException saying the object to instantiate is null.
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Cloner.Clone(go);
			copy.name = go.name + "(Clone)";
			if (place != null) place(copy.transform);
			if (copy.activeInHierarchy) Host.Activate(copy);
			if (original is GameObject) return copy;
			return copy.components[go.components.IndexOf((Component)original)];
		}

		// Takes effect at the end of the frame, or after t seconds of scaled time.
		public static void Destroy(Object obj, float t = 0) { Host.QueueDestroy(obj, t); }

		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj, true); }

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.SceneComponents<T>().FirstOrDefault();
		}

		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, while Unity's ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static bool makingAssets;

		internal readonly List<Component> components = new List<Component>();
		internal readonly bool isAsset;
		internal bool active = true;

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any tag string and any layer number are accepted here, while Unity rejects a tag the
		/// project does not define and a layer outside 0 to 31.
		/// </summary>
		public string tag { get; set; }
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			tag = "Untagged";
			isAsset = makingAssets;
			transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			if (!isAsset) scene.Add(this);
			foreach (Type t in types)
			{
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
			}
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform))
			{
				transform = transform.ReplaceWith((RectTransform)Attach(type));
				return transform;
			}
			Component c = Attach(type);
			Cloner.FillDefaults(c, 0);
			if (!isAsset && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active) return false;
				Transform p = transform.parentInternal;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!isAsset) Host.ActiveChanged(this, was);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in transform.Subtree())
			{
				if (!go.activeInHierarchy) continue;
				T t = go.GetComponent<T>();
				if (t != null) return t;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return transform.Subtree().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Reaches every script on this object that has the method, private ones included.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				{
					if (!mb.destroyed) received |= Host.Send(mb, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Finds by name, or by "/Root/Child" path from a root, among active objects.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			IEnumerable<GameObject> found = scene.Where(go => go.activeInHierarchy && go.name == parts[parts[0] == string.Empty ? 1 : 0]
				&& (parts[0] != string.Empty || go.transform.parentInternal == null));
			foreach (string part in parts.Skip(parts[0] == string.Empty ? 2 : 1))
			{
				found = found.SelectMany(go => go.transform.children).Select(t => t.gameObject)
					.Where(go => go.activeInHierarchy && go.name == part);
			}
			return found.FirstOrDefault();
		}

		/// <summary>
		/// A tag the project does not define simply finds nothing here, whereas Unity throws for
		/// it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		// The components of type T on active objects in the scene, in the order they were made.
		internal static List<T> SceneComponents<T>()
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToList();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
				{
					Host.Send(mb, value ? "OnEnable" : "OnDisable", null);
				}
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public bool useGUILayout { get; set; }

		// The method is called by name after time seconds of scaled time.
		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }

		/// <summary>
		/// Starts and advances the routine even when the object is inactive, whereas Unity refuses
		/// with an error; here the routine is dropped at the next frame's coroutine pass.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.AddCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal float waitUntil;
		internal int frame;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentInternal;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentInternal == null ? localPosition : parentInternal.TransformPoint(localPosition); }
			set { localPosition = parentInternal == null ? value : parentInternal.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentInternal == null ? localRotation : parentInternal.rotation * localRotation; }
			set { localRotation = parentInternal == null ? value : Quaternion.Inverse(parentInternal.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentInternal == null ? localScale : Vector3.Scale(parentInternal.lossyScale, localScale); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentInternal; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				bool was = gameObject.activeInHierarchy;
				if (parentInternal != null) parentInternal.children.Remove(this);
				parentInternal = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				if (!gameObject.isAsset) Host.ActiveChanged(gameObject, was);
			}
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return parentInternal == null ? this : parentInternal.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		/// <summary>
		/// Built from lossyScale, so it agrees with Unity's matrix only when no rotated ancestor
		/// has non-uniform scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, d = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
		}

		internal IEnumerable<GameObject> Subtree()
		{
			yield return gameObject;
			foreach (Transform c in children.ToList())
			{
				foreach (GameObject go in c.Subtree()) yield return go;
			}
		}

		internal Transform ReplaceWith(RectTransform rt)
		{
			rt.localPosition = localPosition;
			rt.localRotation = localRotation;
			rt.localScale = localScale;
			rt.parentInternal = parentInternal;
			if (parentInternal != null) parentInternal.children[parentInternal.children.IndexOf(this)] = rt;
			rt.children.AddRange(children);
			foreach (Transform c in children) c.parentInternal = rt;
			gameObject.components.Remove(rt);
			gameObject.components[0] = rt;
			destroyed = true;
			return rt;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		// Set by the host; a layout engine would work it out.
		public Rect rect { get; set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Prefabs the host registered under the path, else a file under Resources beside the program.
		static Object Load(string path, Type type)
		{
			if (path == null) return null;
			Object asset;
			if (registered.TryGetValue(path, out asset) && type.IsInstanceOfType(asset)) return asset;
			string key = path + "|" + type.Name;
			if (loaded.TryGetValue(key, out asset)) return asset;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".png" || ext == ".jpg")
			{
				asset = type == typeof(Sprite) ? (Object)new Sprite() : new Texture();
			}
			else
			{
				asset = new TextAsset { text = File.ReadAllText(file) };
			}
			asset.name = Path.GetFileName(path);
			if (!type.IsInstanceOfType(asset)) return null;
			loaded[key] = asset;
			return asset;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		// The scene is loaded at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public static class Debug
	{
		/// <summary>
		/// Messages are stored in Host.Logs rather than written to a console as Unity does.
		/// </summary>
		public static void Log(object message) { Host.Logs.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Logs.Add("Error: " + message); }
	}
}
