/*
 * Engine stand-in (not the engine): what the scripts show and play. Renderer, Material, Texture,
 * GUIText and GUI keep what is drawn for the host to print; Animation keeps which clip plays;
 * AudioClip holds real samples, and AudioSource, with no sound device, keeps and prints what
 * plays. Microphone is a device stand-in that records from the WAV file named by PETGAME_MIC;
 * WWW reads file:// addresses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object { }

	/// Missing art is a blank placeholder: a texture with a name.
	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		Material shown;
		public bool enabled = true;
		public Material material { get { return shown ?? (shown = new Material { name = name }); } set { shown = value; } }
		internal override void AfterCopy() { if (shown != null) shown = shown.Copy(); }
	}

	public class GUISkin : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
		internal override void AfterCopy() { material = material.Copy(); }
	}

	/// Immediate-mode GUI: what OnGUI draws in a frame is kept; a host click, in its frame only, hits the first button under it.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Color contentColor = Color.white;
		internal static readonly List<string> drawn = new List<string>();
		internal static Vector2? click;
		static Vector2 offset;

		internal static void Clear() { drawn.Clear(); click = null; offset = new Vector2(); contentColor = Color.white; }

		internal static void BeginFrame()
		{
			Vector2? pending = click;
			Clear();
			click = pending;
		}

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		public static void Label(Rect position, string text) { drawn.Add("Label " + Place(position) + " " + text); }

		/// <summary>
		/// Unity's GUI.Button reacts to the mouse; here it returns true only when this frame's host
		/// click lies inside the placed rect, and it clears the click, so only the first matching
		/// button in draw order fires.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Rect at = Place(position);
			drawn.Add("Button " + at + " " + text);
			if (click == null || !at.Contains(click.Value)) return false;
			click = null;
			drawn.Add("  clicked " + text);
			return true;
		}

		/// <summary>
		/// The text comes back unchanged, as no typing reaches it; Unity's TextArea returns the
		/// edited text.
		/// </summary>
		public static string TextArea(Rect position, string text) { drawn.Add("TextArea " + Place(position) + " " + text); return text; }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			drawn.Add("Window " + id + " " + clientRect + " " + text);
			Vector2 outer = offset;
			offset = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
			try { func(id); }
			finally { offset = outer; }
			return clientRect;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float length { get { return clip.length; } }
	}

	/// Keeps which clip plays; a queued clip starts once the one playing has run its length.
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		Queue<string> queued = new Queue<string>();
		string current;
		float since;
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null) this.clip = clip;
		}

		AnimationState State(string name) { return states.Find(s => s.name == name); }

		/// The clip playing now, for the host to show.
		public string playing
		{
			get
			{
				while (queued.Count > 0 && (current == null || Time.time >= since + State(current).length))
				{
					since = current == null ? Time.time : since + State(current).length;
					current = queued.Dequeue();
				}
				return current;
			}
		}

		public bool Play(string animation)
		{
			if (State(animation) == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			queued.Clear();
			current = animation;
			since = Time.time;
			return true;
		}

		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || playing == null) Play(animation);
			else if (State(animation) != null) queued.Enqueue(animation);
			else Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
			return State(animation);
		}

		/// <summary>
		/// fadeLength is ignored here: the clip switches at once, with none of Unity's blend.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		internal override void AfterCopy()
		{
			states = states.ConvertAll(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed });
			queued = new Queue<string>(queued);
		}
	}

	public class AudioClip : Object
	{
		float[] data = new float[0];
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public int samples { get { return data.Length / channels; } }
		public float length { get { return samples / (float)frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}

		public bool GetData(float[] target, int offsetSamples)
		{
			Array.Copy(data, offsetSamples * channels, target, 0, Math.Min(target.Length, data.Length - offsetSamples * channels));
			return true;
		}

		public bool SetData(float[] source, int offsetSamples)
		{
			Array.Copy(source, 0, data, offsetSamples * channels, Math.Min(source.Length, data.Length - offsetSamples * channels));
			return true;
		}
	}

	/// There is no sound device: what plays is kept and printed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public AudioClip lastPlayed { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, even after the clip's length has passed; in Unity
			// it turns false when the clip ends.
			isPlaying = clip != null;
			lastPlayed = clip;
			Console.Out.WriteLine("[audio] " + name + " plays " + (clip ? clip.name + " (" + clip.length.ToString("0.00") + " s)" : "nothing") + " at pitch " + pitch.ToString("0.###"));
		}

		public void Stop()
		{
			if (isPlaying) Console.Out.WriteLine("[audio] " + name + " stops " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			lastPlayed = oneShot;
			Console.Out.WriteLine("[audio] " + name + " plays " + oneShot.name + " once at pitch " + pitch.ToString("0.###"));
		}
	}

	/// Reads 16-bit PCM WAV files into clips.
	static class Wav
	{
		internal static AudioClip Read(string path, string clipName)
		{
			using var reader = new BinaryReader(File.OpenRead(path));
			if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF") throw new InvalidDataException(path + " is not a WAV file");
			reader.ReadInt32();
			if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE") throw new InvalidDataException(path + " is not a WAV file");
			int channels = 0, frequency = 0, bits = 0;
			while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
			{
				string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
				int size = reader.ReadInt32();
				if (id == "fmt ")
				{
					if (reader.ReadInt16() != 1) throw new InvalidDataException(path + " is not PCM");
					channels = reader.ReadInt16();
					frequency = reader.ReadInt32();
					reader.ReadBytes(6);
					bits = reader.ReadInt16();
					reader.ReadBytes(size - 16);
				}
				else if (id == "data")
				{
					if (bits != 16) throw new InvalidDataException(path + " is not 16-bit");
					var samples = new float[size / 2];
					for (int i = 0; i < samples.Length; i++) samples[i] = reader.ReadInt16() / 32768f;
					AudioClip clip = AudioClip.Create(clipName, samples.Length / channels, channels, frequency, false);
					clip.SetData(samples, 0);
					return clip;
				}
				else reader.ReadBytes(size + (size & 1));
			}
			throw new InvalidDataException(path + " has no data");
		}
	}

	/// A device stand-in: recording reads the WAV file named by PETGAME_MIC; with none set there is no device.
	public static class Microphone
	{
		static AudioClip recording;
		static float startedAt;
		static bool looping;

		static string Source { get { return Environment.GetEnvironmentVariable("PETGAME_MIC"); } }

		public static string[] devices
		{
			get { return string.IsNullOrEmpty(Source) || !File.Exists(Source) ? new string[0] : new[] { Path.GetFileName(Source) }; }
		}

		public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
		{
			minFreq = maxFreq = Wav.Read(Source, "caps").frequency;
		}

		public static bool IsRecording(string deviceName)
		{
			return recording != null && (looping || Time.time < startedAt + recording.length);
		}

		/// Records into a clip of lengthSec seconds at frequency from the device's first channel.
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			AudioClip input = Wav.Read(Source, "input");
			var inSamples = new float[input.samples * input.channels];
			input.GetData(inSamples, 0);
			var samples = new float[lengthSec * frequency];
			long available = (long)input.samples * frequency / input.frequency;
			for (int i = 0; i < samples.Length && i < available; i++)
				samples[i] = inSamples[(int)((long)i * input.frequency / frequency) * input.channels];
			recording = AudioClip.Create("Microphone", samples.Length, 1, frequency, false);
			recording.SetData(samples, 0);
			startedAt = Time.time;
			looping = loop;
			return recording;
		}

		/// Stops the recording: what the buffer holds past the time recorded stays silent.
		public static void End(string deviceName)
		{
			if (recording != null)
			{
				int heard = Math.Clamp((int)((Time.time - startedAt) * recording.frequency), 0, recording.samples);
				recording.SetData(new float[recording.samples - heard], heard);
			}
			recording = null;
		}
	}

	public class WWW : IDisposable
	{
		readonly string path;
		public string url { get; private set; }
		/// <summary>
		/// Always done: the file is read only when GetAudioClip is called, unlike Unity's WWW,
		/// which downloads in the background.
		/// </summary>
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			this.url = url;
			path = url.StartsWith("file://") ? url.Substring(7) : url;
		}

		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
		{
			// stream and audioType are ignored, and the path must be a 16-bit PCM WAV file,
			// whatever type is asked for.
			return Wav.Read(path, Path.GetFileNameWithoutExtension(path));
		}

		public void Dispose() { }
	}
}
