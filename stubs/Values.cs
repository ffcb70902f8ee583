/*
 * Engine stand-in (not the engine): value types, enums and attributes that src/ uses, and the
 * static services Time, Screen, Random, Mathf, Debug, Application, PlayerPrefs and Input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public void Normalize()
		{
			float m = magnitude;
			this = m > 1e-5f ? this / m : zero;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0##}, {1:0.0##}, {2:0.0##})", x, y, z);
		}
	}

	/// Holds the rotation as euler angles: the scripts only pass rotations on.
	public struct Quaternion
	{
		internal Vector3 euler;
		internal Quaternion(Vector3 euler) { this.euler = euler; }
		public static Quaternion identity { get { return new Quaternion(Vector3.zero); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		/// <summary>
		/// Compares each channel exactly; Unity compares colours with a small tolerance, so two
		/// colours that differ only by rounding are unequal here but equal there.
		/// </summary>
		public static bool operator ==(Color c, Color d) { return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a; }
		public static bool operator !=(Color c, Color d) { return !(c == d); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	/// <summary>
	/// Holds two keys only, and Escape is 1 rather than Unity's 27, so only the names carry over.
	/// </summary>
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public enum AudioType { UNKNOWN, WAV }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	/// Game time advances by a fixed step each frame.
	public static class Time
	{
		/// <summary>
		/// Counts fixed steps per frame rather than real seconds as Unity does, so a slow frame
		/// still advances time by exactly one step.
		/// </summary>
		public static float time { get { return (float)(Engine.frameCount * (double)Engine.TimeStep); } }
		public static float deltaTime { get { return Engine.TimeStep; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 that the host may overwrite, where Unity reports the real window
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		/// The upper bound is excluded.
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		internal static string dataPath;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Always false here, whatever the platform, where Unity reports the one it runs on.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }

		/// The data folder: PETGAME_DATA, or .petgame under the user's home.
		public static string persistentDataPath
		{
			get
			{
				// Taken from the PETGAME_DATA variable or a folder under the home directory, not
				// Unity's per-platform path built from company and product names; the folder is
				// created on each read.
				if (dataPath == null)
					dataPath = Environment.GetEnvironmentVariable("PETGAME_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".petgame");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.SceneNames.Count) Debug.LogError("Scene " + index + " is not in the build's scene list");
			else Engine.LoadLevel(Engine.SceneNames[index]);
		}

		public static void LoadLevel(string name)
		{
			if (!Engine.SceneNames.Contains(name)) Debug.LogError("Scene '" + name + "' is not in the build's scene list");
			else Engine.LoadLevel(name);
		}

		/// <summary>
		/// Prints the address instead of opening a browser.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("[OpenURL] " + url); }
		public static void Quit() { Console.Out.WriteLine("[Quit]"); Engine.QuitRequested = true; }
	}

	/// Saved values, kept in a file in the data folder so that they outlive the program.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				string[] part = line.Split('\t');
				if (part.Length != 3) continue;
				string key = Unescape(part[1]), text = Unescape(part[2]);
				values[key] = part[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
					: part[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
			}
		}

		static Dictionary<string, object> Values { get { if (values == null) Load(); return values; } }

		static void Save()
		{
			var text = new StringBuilder();
			foreach (var kv in Values)
			{
				string kind = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				text.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			var text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				if (s[i] == '\\' && i + 1 < s.Length) { i++; text.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else text.Append(s[i]);
			return text.ToString();
		}

		/// <summary>
		/// Rewrites the whole file on every set, where Unity holds changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, object value) { Values[key] = value; Save(); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		/// Every saved value as "key = value", sorted, for the host to print.
		public static IEnumerable<string> Dump()
		{
			var keys = new List<string>(Values.Keys);
			keys.Sort(StringComparer.Ordinal);
			foreach (string key in keys) yield return key + " = " + Convert.ToString(Values[key], CultureInfo.InvariantCulture);
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// Input the host sets for one frame; acceleration stays as the device is held.
	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }

		internal static void Clear()
		{
			touches = new Touch[0];
			keysUp.Clear();
			buttons.Clear();
		}
	}
}
