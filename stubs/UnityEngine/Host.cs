// Stand-in for the Unity engine (UnityEngine): the host's part. Unity itself runs the frames, loads scenes
// and builds prefabs; here one small static class does it, so tests and the example drive the scripts alike.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Pending
		{
			public MonoBehaviour script;
			public Object target;
			public string method;
			public float due;
		}

		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> LoadedLevels = new List<string>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		// A prefab that the scripts load with Resources.Load(path).
		public static void RegisterPrefab(string path, Object asset) { Resources.registered[path] = asset; }

		// What Application.LoadLevel(name) builds, as the scene file would.
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Objects made inside build are prefab assets: outside the scene, sent no messages.
		public static T Asset<T>(Func<T> build)
		{
			GameObject.makingAssets = true;
			try { return build(); }
			finally { GameObject.makingAssets = false; }
		}

		// A new, empty scene at time 0.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.scene)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			GameObject.scene.Clear();
			invokes.Clear();
			destroys.Clear();
			coroutines.Clear();
			scenes.Clear();
			Resources.registered.Clear();
			Resources.loaded.Clear();
			Logs.Clear();
			LoadedLevels.Clear();
			pendingLevel = null;
			Application.loadedLevelName = string.Empty;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1;
			// Unity seeds Random differently at start-up; the fixed seed here makes every run
			// repeat the same numbers.
			Random.rng = new System.Random(1);
			Screen.width = 1280;
			Screen.height = 720;
			SystemInfo.graphicsShaderLevel = 50;
			Event.current = new Event { type = EventType.Repaint };
		}

		public static void Run(float seconds, float frameTime = 1 / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / frameTime - 1e-3);
			for (int i = 0; i < frames; i++) Step(frameTime);
		}

		// One frame of the given length: Start, Update, Invoke and coroutines, LateUpdate, OnAnimatorIK,
		// OnGUI, then the frame's destroys and scene load.
		public static void Step(float frameTime = 1 / 60f)
		{
			frame++;
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (List<MonoBehaviour> todo = Unstarted(); todo.Count > 0; todo = Unstarted())
			{
				foreach (MonoBehaviour mb in todo)
				{
					if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
					mb.started = true;
					// An IEnumerator Start is only called here and its enumerator dropped, so its
					// body never runs, whereas Unity starts it as a coroutine.
					Send(mb, "Start", null);
				}
			}
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate");
			// Unity calls OnAnimatorIK in its animation pass before LateUpdate, and only for
			// layers with IK enabled; here it comes after LateUpdate for every running script
			// beside any Animator.
			foreach (MonoBehaviour mb in Running().Where(mb => mb.GetComponent<Animator>() != null)) Send(mb, "OnAnimatorIK", null);
			Broadcast("OnGUI");
			Event.current = new Event { type = EventType.Repaint };
			foreach (Pending d in destroys.Where(d => d.due <= Time.time + 1e-5f).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target, true);
			}
			if (pendingLevel != null) LoadLevel();
		}

		static List<MonoBehaviour> Unstarted()
		{
			return GameObject.SceneComponents<MonoBehaviour>().Where(mb => !mb.started && mb.enabled).ToList();
		}

		static List<MonoBehaviour> Running()
		{
			return GameObject.SceneComponents<MonoBehaviour>().Where(mb => mb.started && mb.enabled).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (!mb.destroyed && mb.isActiveAndEnabled) Send(mb, message, null);
			}
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject root in GameObject.scene.Where(go => go.transform.parent == null).ToList()) DestroyNow(root, true);
			Application.loadedLevelName = name;
			LoadedLevels.Add(name);
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
		}

		// Calls the method of that name, private ones included; false when the script has none.
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m;
			if (!methods.TryGetValue((mb.GetType(), name), out m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[(mb.GetType(), name)] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		// Awake, then OnEnable, for a script on an active object; a particle system plays on awake.
		internal static void Wake(Component c)
		{
			if (c is ParticleSystem ps && ps.playOnAwake) ps.Play();
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Send(mb, "Awake", null);
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable", null);
		}

		internal static void Activate(GameObject root) { ActiveChanged(root, false); }

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (go.activeInHierarchy != was) Toggle(go, !was, true);
		}

		static void Toggle(GameObject go, bool on, bool top)
		{
			if (!top && !go.active) return;
			if (on) go.components.OfType<ParticleSystem>().ToList().ForEach(Wake);
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !mb.awoken) Wake(mb);
				else if (mb.awoken && mb.enabled) Send(mb, on ? "OnEnable" : "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToList()) Toggle(child.gameObject, on, false);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time)
		{
			invokes.Add(new Pending { script = mb, method = method, due = Time.time + time });
		}

		static void RunInvokes()
		{
			for (Pending p = NextInvoke(); p != null; p = NextInvoke())
			{
				invokes.Remove(p);
				if (!p.script.destroyed) Send(p.script, p.method, null);
			}
		}

		static Pending NextInvoke()
		{
			return invokes.Where(p => p.due <= Time.time + 1e-5f).OrderBy(p => p.due).FirstOrDefault();
		}

		internal static Coroutine AddCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled seconds.
		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator inner)
				{
					co.stack.Push(inner);
					continue;
				}
				// Any yielded value other than null, an IEnumerator or WaitForSeconds waits a
				// single frame here, so yielding a Coroutine does not wait for it to finish as in
				// Unity.
				WaitForSeconds wait = top.Current as WaitForSeconds;
				co.frame = frame;
				co.waitUntil = wait == null ? 0 : Time.time + wait.seconds;
				return;
			}
			coroutines.Remove(co);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (co.frame < frame && Time.time + 1e-5f >= co.waitUntil) Advance(co);
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			destroys.Add(new Pending { target = obj, due = Time.time + t });
		}

		internal static void DestroyNow(Object obj, bool messages)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c != null && messages) Farewell(c);
				obj.destroyed = true;
				if (c != null) c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> all = go.transform.Subtree().ToList();
			if (messages) all.ForEach(g => g.components.ToList().ForEach(Farewell));
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				GameObject.scene.Remove(g);
			}
			if (go.transform.parentInternal != null) go.transform.parentInternal.children.Remove(go.transform);
		}

		static void Farewell(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed) return;
			if (mb.isActiveAndEnabled) Send(mb, "OnDisable", null);
			Send(mb, "OnDestroy", null);
		}
	}
}
