/*
 * Engine stand-in (not the engine): the part of the host that runs the scripts. It keeps the
 * objects, runs the lifecycle as a scene load does (every Awake before any Start), runs frames on
 * a fixed time step (Start, FixedUpdate, Update, coroutines, triggers, OnGUI), loads scenes
 * through the host's builder, and takes the host's input for one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float TimeStep = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int loading;
		static bool inFrame;
		static string pendingLoad;
		internal static int frameCount;

		/// The build's scene list, index 0 first.
		public static List<string> SceneNames = new List<string>();
		/// Builds the named scene's objects; the host sets it.
		public static Action<string> SceneBuilder;
		public static bool QuitRequested { get; internal set; }

		/// Empties the world and points the saved values at dataPath (tests use a fresh folder).
		public static void Reset(string dataPath)
		{
			foreach (GameObject go in objects.ToArray()) Destroy(go);
			objects.Clear();
			touching.Clear();
			loading = 0;
			frameCount = 0;
			pendingLoad = null;
			QuitRequested = false;
			SceneNames = new List<string>();
			SceneBuilder = null;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Application.dataPath = dataPath;
			PlayerPrefs.Load();
			Input.Clear();
			Input.acceleration = Vector3.zero;
			GUI.Clear();
			Microphone.End(null);
		}

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }
		/// Every object, active or not, for the host to find by name.
		public static IEnumerable<GameObject> AllObjects { get { return Objects(); } }
		internal static void Register(GameObject go) { objects.Add(go); }

		/// Objects built between BeginScene and EndScene get Awake and OnEnable only at EndScene.
		public static void BeginScene() { loading++; }

		public static void EndScene()
		{
			if (loading == 0 || --loading > 0) return;
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy && go.transform.parent == null) Activate(go, true);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && loading == 0 && c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.IsDestroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		/// Wakes what became active; onlyNew (a scene standing) leaves the behaviours already awake alone.
		static void Activate(GameObject go, bool onlyNew)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !(onlyNew && mb.awoken)) Wake(mb);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activate(child.gameObject, onlyNew);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken)
				{
					mb.StopAllCoroutines();
					if (mb.enabled) Call(mb, "OnDisable");
				}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!nowActive) Deactivate(go);
			else if (loading == 0) Activate(go, false);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.awoken || !mb.gameObject.activeInHierarchy) return;
			Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			if (methods.TryGetValue((type, name + withValue), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= (withValue ? 1 : 0)) { found = m; break; }
			return methods[(type, name + withValue)] = found;
		}

		/// Calls a script's method; what it throws is printed and the frame goes on, as the engine does.
		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try
			{
				if (args != null)
				{
					Type p = method.GetParameters()[0].ParameterType;
					if (args[0] == null && p.IsValueType) args[0] = Activator.CreateInstance(p);
				}
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		static void Report(Exception e) { Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, false);
			if (m == null || m.GetParameters().Length != 0) return;
			object result = Invoke(mb, m, null);
			if (result is IEnumerator routine && !mb.IsDestroyed) mb.StartCoroutine(routine);
		}

		internal static void Step(Coroutine co)
		{
			co.steppedFrame = frameCount;
			co.resumeAt = 0;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { co.done = true; co.owner.coroutines.Remove(co); return; }
			object current = co.routine.Current;
			if (current is WaitForSeconds w) co.resumeAt = Time.time + (double)w.seconds - 1e-4;
		}

		static bool Live(MonoBehaviour mb) { return !mb.IsDestroyed && mb.gameObject.activeInHierarchy; }

		/// One frame: pending Start, FixedUpdate, Update, coroutines, triggers, OnGUI.
		public static void Frame()
		{
			inFrame = true;
			frameCount++;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.awoken) behaviours.Add(mb);
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.started && mb.enabled && Live(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (string callback in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour mb in behaviours)
					if (mb.started && mb.enabled && Live(mb)) Call(mb, callback);
			foreach (MonoBehaviour mb in behaviours)
				foreach (Coroutine co in mb.coroutines.ToArray())
					if (!co.done && Live(mb) && co.steppedFrame < frameCount && Time.time >= co.resumeAt)
						Step(co);
			Triggers();
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in behaviours)
				if (mb.started && mb.enabled && Live(mb)) Call(mb, "OnGUI");
			Input.Clear();
			GUI.click = null;
			inFrame = false;
			if (pendingLoad != null) { string name = pendingLoad; pendingLoad = null; LoadLevel(name); }
		}

		/// Runs frames for that much game time.
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / TimeStep); n > 0 && !QuitRequested; n--) Frame();
		}

		/// Sends OnTriggerEnter when a collider starts to overlap a trigger collider.
		static void Triggers()
		{
			var colliders = (Collider[])Object.FindObjectsOfType(typeof(Collider));
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in colliders)
				foreach (Collider other in colliders)
					if (trigger.isTrigger && trigger.enabled && other.enabled && trigger.gameObject != other.gameObject && trigger.Overlaps(other))
						now.Add((trigger, other));
			foreach (var pair in now)
				if (!touching.Contains(pair) && pair.Item1 && pair.Item2)
				{
					pair.Item1.gameObject.SendMessage("OnTriggerEnter", pair.Item2, SendMessageOptions.DontRequireReceiver);
					if (pair.Item2 && !pair.Item2.isTrigger) pair.Item2.gameObject.SendMessage("OnTriggerEnter", pair.Item1, SendMessageOptions.DontRequireReceiver);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = obj is Transform t ? t.gameObject : obj as GameObject;
			if (go == null) return;
			if (go.activeInHierarchy) Deactivate(go);
			foreach (Transform child in go.transform) Destroy(child.gameObject);
			foreach (Component part in go.components) part.destroyed = true;
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// Copies a GameObject with its children and components; references into the original point at the copy.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			GameObject copy = CopyTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var (from, to) in pairs)
			{
				for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, Remap(f.GetValue(from), map));
				if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
				to.AfterCopy();
			}
			if (loading == 0 && copy.activeInHierarchy) Activate(copy, true);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.parent = parent;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component to = copy.AddSilently(c.GetType());
					map[c] = to;
					pairs.Add((c, to));
				}
			foreach (Transform child in source.transform) CopyTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Object[] array)
			{
				var copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}

		/// Application.LoadLevel: inside a frame it happens when the frame ends, as in the engine.
		internal static void LoadLevel(string name)
		{
			if (inFrame) { pendingLoad = name; return; }
			foreach (GameObject go in Objects())
				if (go.transform.parent == null && !go.keptOnLoad) Destroy(go);
			Application.loadedLevel = SceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			if (SceneBuilder == null) { Debug.LogError("Scene '" + name + "' couldn't be loaded: no host builds scenes"); return; }
			BeginScene();
			try { SceneBuilder(name); }
			finally { EndScene(); }
		}

		/// Host input for the next frame; fingers past the first rest still at the screen's corner.
		public static void Touch(TouchPhase phase, Vector2 position, Vector2 delta, int fingers = 1)
		{
			Input.touches = new Touch[fingers];
			for (int i = 1; i < fingers; i++) Input.touches[i].phase = TouchPhase.Stationary;
			Input.touches[0] = new Touch { phase = phase, position = position, deltaPosition = delta };
			Input.mousePosition = new Vector3(position.x, position.y, 0);
		}

		/// A finger that begins over the object (seen through the main camera), moves by delta when
		/// given, and ends: a frame for each phase, while the other fingers rest.
		public static void TouchOver(GameObject go, Vector2 delta, int fingers = 1)
		{
			Camera cam = Camera.main ?? throw new ArgumentException("no camera tagged MainCamera");
			Vector3 p = cam.WorldToScreenPoint(go.transform.position);
			var at = new Vector2(p.x, p.y);
			Touch(TouchPhase.Began, at, new Vector2(), fingers);
			Frame();
			if (delta.x != 0 || delta.y != 0)
			{
				Touch(TouchPhase.Moved, at, delta, fingers);
				Frame();
			}
			Touch(TouchPhase.Ended, at, new Vector2(), fingers);
			Frame();
		}

		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
		public static void HoldButton(string name) { Input.buttons.Add(name); }
		public static void Tilt(float x, float y) { Input.acceleration = new Vector3(x, y, 0); }
		public static void GuiClick(float x, float y) { GUI.click = new Vector2(x, y); }
		public static IList<string> Drawn { get { return GUI.drawn; } }
	}
}
