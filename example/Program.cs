/*
 * The example host: the part of the engine that loads scenes and feeds input, and no more.
 * It reads commands, one a line ('#' starts a comment), from a file or standard input, builds
 * objects and sets their fields as a scene would, runs frames, sends the player's input and
 * prints what the objects show. Scenes that the game loads are read from SCENES_FOLDER/NAME.txt.
 * It exits with 1 when a command failed.
 *
 *   dotnet run --project example -- SCENES_FOLDER [COMMAND_FILE]
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Build commands are grouped between Engine.BeginScene and Engine.EndScene, so the objects made by
/// a run of consecutive build commands get Awake and OnEnable together when the first other command
/// arrives, as they would in a loaded scene.
/// </summary>
static class Program
{
	static string scenes;
	/// <summary>
	/// building is true while such a group is open; failed turns the exit code to 1 and is set only
	/// by a command that threw.
	/// </summary>
	static bool building, failed;
	static readonly string[] buildCommands = { "object", "tag", "active", "add", "set", "clip", "position", "scale" };

	static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		// The invariant culture makes float parsing, and the vectors and colours that Show prints,
		// use '.' whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length < 1 || !Directory.Exists(args[0]))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENES_FOLDER [COMMAND_FILE]");
			// Exit code 2 keeps a usage error apart from the 1 for a failed command.
			return 2;
		}
		scenes = args[0];
		// Engine.LoadLevel calls this between its own BeginScene and EndScene, and the scene
		// file's lines go through the same RunLines and Command as the outer file.
		Engine.SceneBuilder = name =>
		{
			string file = Path.Combine(scenes, name + ".txt");
			// A missing scene file prints an error but does not set failed; errors inside the file
			// are reported as NAME.txt with its line number.
			if (File.Exists(file)) RunLines(File.ReadLines(file), name + ".txt");
			else Console.Out.WriteLine("error: no scene file " + file);
			// Closes the group that the scene file's last build commands opened, so the engine's
			// count drops back to the level LoadLevel holds and the outer file does not stay in
			// building mode.
			if (building) { Engine.EndScene(); building = false; }
		};
		RunLines(args.Length > 1 ? File.ReadLines(args[1]) : ReadStdin(), args.Length > 1 ? args[1] : "stdin");
		// A build group still open at the end of input is closed here, so trailing build commands
		// still wake their objects.
		if (building) Engine.EndScene();
		return failed ? 1 : 0;
	}

	/// <summary>
	/// Lazy, so each command runs as soon as its line is typed.
	/// </summary>
	static System.Collections.Generic.IEnumerable<string> ReadStdin()
	{
		string line;
		while ((line = Console.In.ReadLine()) != null) yield return line;
	}

	static void RunLines(System.Collections.Generic.IEnumerable<string> lines, string source)
	{
		// number counts blank and comment lines too, so reported line numbers match the file.
		int number = 0;
		foreach (string raw in lines)
		{
			number++;
			// Everything after the first '#' is dropped, so no value can contain '#'.
			string line = raw.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			try { Command(line); }
			catch (Exception e) { failed = true; Console.Out.WriteLine("error: " + source + ":" + number + ": " + (e is TargetInvocationException ? e.InnerException.Message : e.Message)); }
			// Once the game asks to quit, the remaining lines are not read.
			if (Engine.QuitRequested) return;
		}
	}

	static void Command(string line)
	{
		// A null separator splits on any whitespace, and runs of it give no empty words.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		bool build = buildCommands.Contains(w[0]);
		if (build && !building) { Engine.BeginScene(); building = true; }
		if (!build && building) { Engine.EndScene(); building = false; }
		// Only other commands are echoed, so the output shows which command caused the lines after
		// it.
		if (!build) Console.Out.WriteLine("> " + line);
		switch (w[0])
		{
			case "scenes": Engine.SceneNames = w.Skip(1).ToList(); break;
			case "load": Application.LoadLevel(w[1]); break;
			case "object": Create(w[1]); break;
			case "tag": Find(w[1]).tag = w[2]; break;
			case "active": Find(w[1]).SetActive(bool.Parse(w[2])); break;
			case "add": Find(w[1]).AddComponent(TypeNamed(w[2])); break;
			case "set": Set(Find(w[1]), w[2], Rest(line, 3)); break;
			case "clip":
				GameObject owner = Find(w[1]);
				// The clip name is every word between the path and the last word, which is the
				// length: "clip Pet eat fast 1.5" gives w of five words, Skip(2).Take(2) gives
				// "eat fast", and the length is 1.5.
				string clipName = string.Join(" ", w.Skip(2).Take(w.Length - 3));
				(owner.animation ?? owner.AddComponent<Animation>()).AddClip(new AnimationClip { name = clipName, length = Number(w[w.Length - 1]) }, clipName);
				break;
			// The vector is the single word after the path, written as "x,y,z" with no spaces.
			case "position": Find(w[1]).transform.position = (Vector3)Parse(typeof(Vector3), w[2]); break;
			case "scale": Find(w[1]).transform.localScale = (Vector3)Parse(typeof(Vector3), w[2]); break;
			case "run": Run(Number(w[1])); break;
			// Unlike run, frames are run as fast as they go, without waiting on the clock.
			case "frames": for (int n = int.Parse(w[1]); n > 0; n--) Engine.Frame(); break;
			// DontRequireReceiver lets a click on an object that has no OnClick handler pass
			// silently.
			case "click": Clickable(Find(w[1])).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
			// The value is the rest of the line, so it may contain spaces; with no value, null is
			// sent.
			case "send": Send(Find(w[1]), w[2], w.Length > 3 ? Rest(line, 3) : null); break;
			// A zero delta makes TouchOver run only the Began and Ended frames; the optional last
			// word is the finger count.
			case "tap": Engine.TouchOver(Find(w[1]), new Vector2(), w.Length > 2 ? int.Parse(w[2]) : 1); break;
			case "drag": Engine.TouchOver(Find(w[1]), new Vector2(Number(w[2]), Number(w[3])), w.Length > 4 ? int.Parse(w[4]) : 1); break;
			case "tilt": Engine.Tilt(Number(w[1]), Number(w[2])); break;
			// The key name is matched case-insensitively, and one frame runs so scripts see the
			// key before the frame clears input.
			case "key": Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Frame(); break;
			case "button": Engine.HoldButton(w[1]); Engine.Frame(); break;
			case "gui": Engine.GuiClick(Number(w[1]), Number(w[2])); Engine.Frame(); break;
			case "show": Show(Find(w[1])); break;
			case "prefs": foreach (string pref in PlayerPrefs.Dump()) Console.Out.WriteLine("  " + pref); break;
			case "screen": foreach (string item in Engine.Drawn) Console.Out.WriteLine("  " + item); break;
			// By now any open build group has been closed and the line echoed.
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// Runs frames in step with the real clock, as the engine does, for the scripts that read it.
	static void Run(float seconds)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		// The frame count is seconds divided by the 0.02 s step, rounded: run 1 gives 50 frames.
		for (int n = 1; n <= Math.Round(seconds / Engine.TimeStep) && !Engine.QuitRequested; n++)
		{
			Engine.Frame();
			// After frame n the loop sleeps until n × 20 ms of wall time have passed; when frames
			// run slow, no sleep happens and later frames catch up.
			int ahead = (int)(n * Engine.TimeStep * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0) System.Threading.Thread.Sleep(ahead);
		}
	}

	static string Rest(string line, int words)
	{
		// Each pass drops the first word and the whitespace after it. For "send Pet Eat big bowl"
		// with words 3, this leaves "big bowl", with its inner spacing kept.
		for (int i = 0; i < words; i++) line = line.TrimStart().Substring(line.TrimStart().IndexOfAny(new[] { ' ', '\t' }) + 1);
		return line.Trim();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The first name is looked for among root objects, and each later name among the direct
	/// children of the one found. The first match wins when names repeat, and null is returned when
	/// any step is missing. Inactive objects are found too.
	/// </summary>
	static GameObject Lookup(string path)
	{
		string[] names = path.Split('/');
		GameObject found = Engine.AllObjects.FirstOrDefault(go => go.name == names[0] && go.transform.parent == null);
		for (int i = 1; i < names.Length && found != null; i++)
			found = found.transform.children().FirstOrDefault(t => t.name == names[i])?.gameObject;
		return found;
	}

	static System.Collections.Generic.IEnumerable<Transform> children(this Transform t) { return t.Cast<Transform>(); }

	/// <summary>
	/// Throwing makes the command fail with the path in the message.
	/// </summary>
	static GameObject Find(string path) { return Lookup(path) ?? throw new ArgumentException("no object " + path); }

	/// The UI kit clicks an object only through its collider.
	static GameObject Clickable(GameObject go) { return !go.collider || go.collider.enabled ? go : throw new ArgumentException(go.name + "'s collider is off: the click reaches nothing"); }

	/// <summary>
	/// "Room/Shelf/Bowl" makes Bowl under Room/Shelf, and that parent is created, recursively, when
	/// missing. A new leaf is always made, even when an object with that path exists; Lookup then
	/// finds the first one.
	/// </summary>
	static GameObject Create(string path)
	{
		int slash = path.LastIndexOf('/');
		var go = new GameObject(path.Substring(slash + 1));
		if (slash > 0) go.transform.parent = (Lookup(path.Substring(0, slash)) ?? Create(path.Substring(0, slash))).transform;
		return go;
	}

	static Type TypeNamed(string name)
	{
		// Only the simple name is matched, the game's assembly is searched before the engine's,
		// and only Component types count.
		Type type = new[] { typeof(GameLogics).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
			.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		return type ?? throw new ArgumentException("no component type " + name);
	}

	/// TYPE.FIELD VALUE, where FIELD may step into arrays (growing them) and nested classes.
	static void Set(GameObject go, string path, string value)
	{
		int dot = path.IndexOf('.');
		Type type = TypeNamed(path.Substring(0, dot));
		object target = go.GetComponent(type) ?? throw new ArgumentException(go.name + " has no " + type.Name);
		string[] steps = path.Substring(dot + 1).Split('.');
		for (int i = 0; i < steps.Length; i++)
		{
			string name = steps[i];
			int index = -1;
			if (name.EndsWith("]"))
			{
				// "foods[2]" gives index 2 and the name "foods".
				index = int.Parse(name.Substring(name.IndexOf('[') + 1).TrimEnd(']'));
				name = name.Substring(0, name.IndexOf('['));
			}
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			MemberInfo member = (MemberInfo)target.GetType().GetField(name, all) ?? target.GetType().GetProperty(name, all)
				?? throw new ArgumentException(target.GetType().Name + " has no field " + name);
			Type memberType = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
			object current = member is FieldInfo g ? g.GetValue(target) : ((PropertyInfo)member).GetValue(target);
			bool last = i == steps.Length - 1;
			if (index >= 0)
			{
				Type element = memberType.GetElementType();
				var array = (Array)current;
				// Arrays cannot be resized in place, so one of length index + 1 is made, the old
				// elements are copied in, and it is stored back into the member. A null or
				// length-1 foods becomes length 3.
				if (array == null || array.Length <= index)
				{
					Array grown = Array.CreateInstance(element, index + 1);
					array?.CopyTo(grown, 0);
					Assign(member, target, array = grown);
				}
				if (last) { array.SetValue(Parse(element, value), index); return; }
				// An empty slot on the way to a deeper field gets a new element from its
				// parameterless constructor.
				if (array.GetValue(index) == null) array.SetValue(Activator.CreateInstance(element), index);
				target = array.GetValue(index);
			}
			else if (last) Assign(member, target, Parse(memberType, value));
			else
			{
				// A null class member in the middle of the path is created the same way before
				// stepping into it.
				if (current == null) Assign(member, target, current = Activator.CreateInstance(memberType));
				target = current;
			}
		}
	}

	static void Assign(MemberInfo member, object target, object value)
	{
		if (member is FieldInfo f) f.SetValue(target, value);
		else ((PropertyInfo)member).SetValue(target, value);
	}

	static object Parse(Type type, string text)
	{
		// The list forms are comma-separated floats with no spaces, such as "1,0.5,0" for a
		// Vector3.
		float[] n() => text.Split(',').Select(Number).ToArray();
		// "null" gives null for any reference type, including string, so the text "null" itself
		// can't be set.
		if (text == "null" && !type.IsValueType) return null;
		if (type == typeof(string)) return text;
		if (type == typeof(bool)) return bool.Parse(text);
		if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
		if (type == typeof(float)) return Number(text);
		if (type.IsEnum) return Enum.Parse(type, text, true);
		if (type == typeof(Vector3)) { float[] v = n(); return new Vector3(v[0], v[1], v[2]); }
		if (type == typeof(Vector2)) { float[] v = n(); return new Vector2(v[0], v[1]); }
		// Three numbers give an opaque colour, with alpha 1; a fourth sets alpha.
		if (type == typeof(Color)) { float[] v = n(); return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f); }
		if (type == typeof(Rect)) { float[] v = n(); return new Rect(v[0], v[1], v[2], v[3]); }
		if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(1, 1) { name = text };
		// Sounds get an empty clip named by the text: zero samples, one channel, 44100 Hz.
		if (type == typeof(AudioClip)) return AudioClip.Create(text, 0, 1, 44100, false);
		// "@Room/Bowl" refers to that object, or to its component of the needed type.
		if (text.StartsWith("@"))
		{
			GameObject go = Find(text.Substring(1));
			if (type == typeof(GameObject)) return go;
			if (typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type) ?? throw new ArgumentException(go.name + " has no " + type.Name);
		}
		throw new ArgumentException("can't read '" + text + "' as " + type.Name);
	}

	/// As a button's message: VALUE is passed as the type the receiving method takes.
	static void Send(GameObject go, string message, string value)
	{
		// When no component of the object has a one-parameter method with that name, the raw
		// string is sent as it is.
		object arg = value;
		foreach (Component c in go.GetComponents())
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == 1);
			// The first such method found decides the type: with Feed(int), "send Pet Feed 3"
			// sends the int 3.
			if (m != null && value != null) { arg = Parse(m.GetParameters()[0].ParameterType, value); break; }
		}
		go.SendMessage(message, arg);
	}

	/// <summary>
	/// GetComponentsInChildren also returns the children's components, so only those on the object
	/// itself are kept.
	/// </summary>
	static System.Collections.Generic.IEnumerable<Component> GetComponents(this GameObject go) { return go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go); }

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		var text = new StringBuilder(go.name + ": active=" + go.activeInHierarchy.ToString().ToLower() + " position=" + t.position + " euler=" + t.eulerAngles + " scale=" + t.localScale);
		if (go.GetComponent<UILabel>()) text.Append(" label=\"" + go.GetComponent<UILabel>().text + "\"");
		if (go.guiText) text.Append(" text=\"" + go.guiText.text + "\" font=" + go.guiText.fontSize);
		// In this host, reading material creates a white one when the renderer has none, so no
		// null check is needed.
		if (go.renderer) text.Append(" colour=" + go.renderer.material.color + " texture=" + (go.renderer.material.mainTexture ? go.renderer.material.mainTexture.name : "none"));
		if (go.collider) text.Append(" collider=" + (go.collider.enabled ? "on" : "off"));
		if (go.animation)
		{
			// Reading playing advances queued clips by the game time, so it is read once and
			// reused below.
			string playing = go.animation.playing;
			text.Append(" animation=" + (playing ?? "none"));
			foreach (AnimationState state in go.animation) if (state.name == playing) text.Append(" speed=" + state.speed);
		}
		// Pitch prints with at most three decimals, so 1.5 shows as "1.5".
		if (go.audio) text.Append(" audio=" + (go.audio.lastPlayed ? go.audio.lastPlayed.name : "none") + (go.audio.isPlaying ? " (playing)" : "") + " pitch=" + go.audio.pitch.ToString("0.###"));
		Console.Out.WriteLine("  " + text);
	}
}
