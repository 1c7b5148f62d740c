// Stand-in for the Unity engine's value types, assets, audio, input and saved settings. Nothing is drawn and
// no sound is played: a sound started or stopped is printed with its clip's name. PlayerPrefs live in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green => new Color(0, 1, 0);
		public static Color red => new Color(1, 0, 0);
		public static Color yellow => new Color(1, 1, 0);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Collider : Component { }

	public class AudioSource : Component {
		public float volume = 1;
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Only Play and Stop change this here, so a clip that is not looped stays playing. Unity
		/// clears isPlaying once the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine("Sound playing: " + (clip ? clip.name : "no clip") + (loop ? " (loop)" : ""));
		}

		public void Stop() {
			isPlaying = false;
			Console.WriteLine("Sound stopped: " + (clip ? clip.name : "no clip"));
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>Saved settings, kept in memory while the program runs.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	/// <summary>There is no pointer: no button is ever pressed.</summary>
	public static class Input {
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
	}

	public class HeaderAttribute : Attribute {
		/// <summary>
		/// The argument is dropped here. Unity's Header, Range and Tooltip attributes keep theirs
		/// in readonly fields.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) { }
	}

	public class HideInInspector : Attribute { }
}
