/*
 * A small working replacement for the part of the NGUI UI kit that src/ calls (NGUITools,
 * UILabel, UIGrid, UIDraggablePanel, TweenColor), written from its callers.
 */
using UnityEngine;

public static class NGUITools
{
	/// A null object is a no-op.
	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}

	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }

	/// Plays the clip once on an AudioSource beside the main camera.
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null) return null;
		GameObject listener = Camera.main ? Camera.main.gameObject : GameObject.Find("NGUI Sound") ?? new GameObject("NGUI Sound");
		AudioSource source = listener.GetComponent<AudioSource>() ?? listener.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	/// An instantiated copy of prefab, made a child of parent.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab, parent.transform.position, parent.transform.rotation);
		go.transform.parent = parent.transform;
		return go;
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// Lays its active children out in cells, maxPerLine to a row (0: one row).
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			child.position = transform.position + new Vector3(x * cellWidth, -y * cellHeight, 0);
			i++;
		}
	}
}

/// A scrolled panel; ResetPosition scrolls it back to where it stood when it woke.
public class UIDraggablePanel : MonoBehaviour
{
	Vector3 start;

	void Awake() { start = transform.position; }

	public void ResetPosition() { transform.position = start; }
}

/// Moves the renderer's colour to a target over a duration.
public class TweenColor : MonoBehaviour
{
	public Color from, to;
	public float duration;
	float startTime;

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tween.from = go.renderer.material.color;
		tween.to = color;
		tween.duration = duration;
		tween.startTime = Time.time;
		tween.enabled = true;
		if (duration <= 0f) tween.Update();
		return tween;
	}

	void Update()
	{
		float t = duration > 0f ? (Time.time - startTime) / duration : 1f;
		renderer.material.color = Color.Lerp(from, to, t);
		if (t >= 1f) enabled = false;
	}
}
