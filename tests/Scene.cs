using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test gets an empty world and a fresh data folder; objects are built as a scene load builds them.
public abstract class Scene : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "petgame-tests-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	protected readonly StringWriter log = new StringWriter(), errors = new StringWriter();
	protected readonly List<string> loaded = new List<string>();

	protected Scene()
	{
		Engine.Reset(data);
		Console.SetOut(log);
		Console.SetError(errors);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
		Engine.Reset(data);
		Directory.Delete(data, true);
	}

	/// Runs build as a scene load: Awake and OnEnable once everything stands.
	protected static void Build(Action build)
	{
		Engine.BeginScene();
		build();
		Engine.EndScene();
	}

	/// Scenes load through the host's builder; build makes the named scene's objects.
	protected void Scenes(Action<string> build, params string[] names)
	{
		Engine.SceneNames = new List<string>(names);
		Engine.SceneBuilder = name => { loaded.Add(name); build(name); };
	}

	protected static GameObject Obj(string name, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	protected static Animation Clips(GameObject go, params string[] names)
	{
		Animation anim = go.animation ?? go.AddComponent<Animation>();
		foreach (string name in names) anim.AddClip(new AnimationClip { name = name, length = 1f }, name);
		return anim;
	}

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	protected static string Label(GameObject go) { return go.GetComponent<UILabel>().text; }

	protected static GameObject Camera(Vector3 position)
	{
		GameObject cam = Obj("Camera");
		cam.tag = "MainCamera";
		cam.transform.position = position;
		Add<Camera>(cam);
		return cam;
	}

	/// A finger over the object, as the host's tap and drag send it.
	protected static void Touch(GameObject go, float dx = 0, float dy = 0, int fingers = 1) { Engine.TouchOver(go, new Vector2(dx, dy), fingers); }
}
