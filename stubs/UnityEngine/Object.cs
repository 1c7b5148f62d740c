// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// it draws nothing, but keeps the hierarchy and runs the scripts' messages as the engine does (see Engine.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Unity's ToString gives the name followed by the type in parentheses; this stub gives the
		/// name alone.
		/// </summary>
		public override string ToString() => name;
		internal Object Copy() => (Object)MemberwiseClone();

		public static GameObject Instantiate(GameObject original) => Engine.Clone(original);
		/// <summary>
		/// The rotation argument is ignored here, while Unity applies it to the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone(original);
			copy.transform.position = position;
			return copy;
		}
		public static void Destroy(Object obj, float t = 0) => Engine.Later(obj, t, () => Engine.Kill(obj));
		public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target is Component c ? c.gameObject : (GameObject)target);
		public static Object[] FindObjectsOfType(Type type) =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Propagate(this, value);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy && Engine.holding == 0) Engine.Activate(b);
			return c;
		}

		public T GetComponent<T>() => destroyed ? throw new MissingReferenceException("The GameObject " + name + " has been destroyed")
			: components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message that no behaviour has is skipped silently here; by default, Unity's
		/// SendMessage logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
		}

		/// <summary>
		/// Only plain names match here; Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Like the engine's, a new parent keeps the world position.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public Vector3 position {
			// Position is the plain sum of local positions, so a parent's rotation and scale are
			// ignored; Unity applies both.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
		public Vector3 eulerAngles {
			get => parent ? parent.eulerAngles + localEulerAngles : localEulerAngles;
			set => localEulerAngles = parent ? value - parent.eulerAngles : value;
		}
		public Transform GetChild(int index) => children[index];
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, enabledCalled, started;

		public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Engine.Call(this, methodName));
		public static void print(object message) => Console.WriteLine(message);
	}
}
