// Stand-in for the Unity engine's player loop and scene loading. Engine is the host's entry: Register a
// builder for each scene name, then run Frames (30 a second). Application and SceneManager load scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<(double due, Object owner, Action act)> timers = new List<(double, Object, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static int holding;
		internal static string scene = "";
		static long frame;
		/// <summary>
		/// Time advances by exactly 1/30 s per frame here, whereas Unity's frame time varies.
		/// </summary>
		static double Now => frame / 30.0;

		public static void Register(string sceneName, Action builder) => builders[sceneName] = builder;

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) {
				MonoBehaviour[] all = Object.FindObjectsOfType<MonoBehaviour>();
				foreach (MonoBehaviour b in all.Where(b => !b.started)) {
					if (!Live(b)) continue;
					b.started = true;
					Call(b, "Start");
				}
				foreach (MonoBehaviour b in all) if (b.started && Live(b)) Call(b, "Update");
				frame++;
				foreach (var t in timers.Where(t => t.due <= Now + 1e-9).ToList()) {
					timers.Remove(t);
					if (t.owner) t.act();
				}
			}
		}

		static bool Live(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;

		/// <summary>
		/// The scene is switched at once, inside the caller; Unity's LoadLevel and LoadScene switch
		/// only after the calling code returns, at the next frame.
		/// </summary>
		internal static void Load(string name) {
			if (!builders.TryGetValue(name, out Action build)) {
				Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build");
				return;
			}
			foreach (GameObject o in objects.Where(o => !o.transform.parent && !kept.Contains(o)).ToList()) Kill(o);
			scene = name;
			Build(build);
		}

		/// <summary>Makes objects with their messages held back, then each active one, in the order made, gets
		/// Awake and OnEnable.</summary>
		static void Build(Action make) {
			int first = objects.Count;
			holding++;
			try { make(); } finally { holding--; }
			foreach (GameObject o in objects.Skip(first).ToList()) if (o.activeInHierarchy) Propagate(o, true, false);
		}

		internal static void Later(Object owner, float seconds, Action act) => timers.Add((Now + seconds, owner, act));

		/// <summary>Calls a script's message by name, private ones included; what it throws is printed.</summary>
		internal static void Call(Object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}

		internal static void Activate(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (!b.enabledCalled && Live(b)) {
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
		}

		/// <summary>OnEnable or OnDisable down the hierarchy, Awake first; held back while a scene is built.</summary>
		internal static void Propagate(GameObject o, bool on, bool children = true) {
			if (holding > 0) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) {
				if (on && Live(b)) Activate(b);
				else if (!on && b.enabledCalled) {
					b.enabledCalled = false;
					Call(b, "OnDisable");
				}
			}
			if (children) foreach (Transform c in o.transform.children.ToList()) if (c.gameObject.active) Propagate(c.gameObject, on);
		}

		internal static void Kill(Object obj) {
			if (!obj) return;
			if (obj is GameObject o) {
				foreach (Transform c in o.transform.children.ToList()) Kill(c.gameObject);
				Propagate(o, false, false);
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
				foreach (Component c in o.components) c.destroyed = true;
				o.transform.parent?.children.Remove(o.transform);
				objects.Remove(o);
				kept.Remove(o);
			} else ((Component)obj).gameObject.components.Remove((Component)obj);
			obj.destroyed = true;
		}

		/// <summary>Copies an object with its children and components; references inside the copy point into it.</summary>
		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() => {
				copy = Copy(original, null, map);
				foreach (Component c in map.Values.OfType<Component>())
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
			});
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(parent ? o.name : o.name + "(Clone)") { active = o.active };
			c.transform.parent = parent;
			c.transform.localPosition = parent ? o.transform.localPosition : o.transform.position;
			c.transform.localScale = o.transform.localScale;
			c.transform.localEulerAngles = o.transform.localEulerAngles;
			map[o] = c;
			map[o.transform] = c.transform;
			// Components are copied with MemberwiseClone, so list and array fields are shared with
			// the original, and Object references inside them are not remapped; Unity's
			// Instantiate makes its own copy of serialized fields.
			foreach (Component k in o.components.Skip(1)) {
				var n = (Component)k.Copy();
				n.gameObject = c;
				if (n is MonoBehaviour b) b.awoken = b.enabledCalled = b.started = false;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform child in o.transform.children.ToList()) Copy(child.gameObject, c.transform, map);
			return c;
		}
	}

	public static class Application {
		public static string loadedLevelName => Engine.scene;
		public static void LoadLevel(string name) => Engine.Load(name);
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}
