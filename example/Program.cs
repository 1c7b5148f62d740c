// The start: it plays the engine's part. It builds the scenes in code, as their scene files would hold them
// (sprites and clips are blank placeholders with a name), loads "Menu", then reads one command a line from
// standard input; after each it runs one frame and prints the screen. End of input ends it.
//   Type.Method [number]   a button's click on the first-made active component of that type
//   wait SECONDS           runs frames, 30 a second
//   touch OBJECT OTHER     OnTriggerEnter on OBJECT's behaviours, with OTHER's Collider
//   hit OBJECT DAMAGE      a Hit of that damage to OBJECT's CharacterHealth
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Program {
	public static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null;) Command(line);
	}

	public static void Start() {
		Engine.Register("Menu", MenuScene);
		for (int n = 1; n <= 20; n++) Engine.Register("level" + n, LevelScene);
		Application.LoadLevel("Menu");
		Step();
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 0) { }
			else if (words[0] == "wait") Engine.Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30));
			else if (words[0] == "touch" || words[0] == "hit") Physics(words);
			else Click(words);
		} catch (Exception e) {
			Exception thrown = e is TargetInvocationException t ? t.InnerException : e;
			Console.WriteLine(thrown.GetType().Name + ": " + thrown.Message);
		}
		Step();
	}

	static void Click(string[] words) {
		string[] names = words[0].Split('.');
		Type type = typeof(Program).Assembly.GetTypes().FirstOrDefault(t => t.Name == names[0] && typeof(Component).IsAssignableFrom(t));
		Object target = type == null ? null : Object.FindObjectOfType(type);
		MethodInfo method = target is null || names.Length < 2 ? null : type.GetMethod(names[1], BindingFlags.Public | BindingFlags.Instance);
		if (target is null) Console.WriteLine("No active " + names[0] + " in the scene");
		else if (method == null) Console.WriteLine("No method " + words[0]);
		else method.Invoke(target, words.Length > 1 ? new object[] { int.Parse(words[1]) } : null);
	}

	static void Physics(string[] words) {
		GameObject obj = GameObject.Find(words[1]);
		if (obj is null) Console.WriteLine("No active object " + words[1]);
		else if (words[0] == "touch") obj.SendMessage("OnTriggerEnter", GameObject.Find(words[2])?.GetComponent<Collider>());
		else obj.GetComponent<CharacterHealth>().OnHit(new Hit(Vector3.zero, Vector3.zero, float.Parse(words[2], CultureInfo.InvariantCulture), null));
	}

	static void Step() {
		Engine.Frames(1);
		Console.WriteLine("== " + SceneManager.GetActiveScene().name);
		foreach (Component c in Object.FindObjectsOfType<Component>()) {
			string shown = c is Text t ? "\"" + t.text + "\""
				: c is Image i ? (i.sprite ? "<" + i.sprite.name + ">" : i.color + " at " + i.transform.localPosition)
				: c is Button b && !b.interactable ? "[not interactable]" : null;
			if (shown != null) Console.WriteLine(Path(c.transform) + " " + shown);
		}
	}

	static string Path(Transform t) => t.parent ? Path(t.parent) + "/" + t.name : t.name;

	// Scene building.

	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static Sprite Art(string name) => new Sprite { name = name };

	static Text Label(string name, GameObject parent, string text = "") {
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Picture(string name, GameObject parent, string sprite = null) {
		Image i = Obj(name, parent).AddComponent<Image>();
		if (sprite != null) i.sprite = Art(sprite);
		return i;
	}

	static GameObject Btn(string name, GameObject parent) {
		GameObject o = Picture(name, parent, name).gameObject;
		o.AddComponent<Button>();
		return o;
	}

	static GameObject[] Buttons(GameObject parent, params string[] names) => names.Select(n => Btn(n, parent)).ToArray();

	/// <summary>Fills each named field of a script with a new object of the field's kind, named after it.</summary>
	static void Fill(Component script, GameObject parent, params string[] fields) {
		foreach (string name in fields) {
			FieldInfo f = script.GetType().GetField(name);
			f.SetValue(script, f.FieldType == typeof(Sprite) ? Art(name) : f.FieldType == typeof(Text) ? Label(name, parent)
				: f.FieldType == typeof(Image) ? Picture(name, parent) : f.FieldType == typeof(Transform) ? Picture(name, parent, "bar").transform
				: (object)Obj(name, parent));
		}
	}
}
