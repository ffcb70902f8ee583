/*
 * Checks microphone capture in a pet room. A tap on the Micro object records, the background turns
 * red while recording and white after, the take is trimmed of silence, saved as _test.wav and
 * played back pitched up while the pet talks. Studio names the microphone in the PETGAME_MIC
 * environment variable, either a wav path or null for none, then builds the scene and steps one
 * frame. TrimSilence is also tested directly on tiny clips.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MicrophoneTests : Scene
{
	/// <summary>
	/// The sample rate of every test clip, and also the unit of length: Rate samples make one
	/// second.
	/// </summary>
	const int Rate = 22100;
	Room room;
	SingleMicrophoneCapture capture;
	GameObject background;

	/// <summary>
	/// A mono clip holding the given samples at Rate.
	/// </summary>
	static AudioClip Clip(params float[] samples)
	{
		AudioClip clip = AudioClip.Create("clip", samples.Length, 1, Rate, false);
		clip.SetData(samples, 0);
		return clip;
	}

	/// Half a second of silence, a second of tone, half a second of silence.
	string Voice()
	{
		var samples = new float[2 * Rate];
		// The tone fills samples Rate/2 up to 3*Rate/2 with a 440 Hz sine at half amplitude, and
		// the rest stays zero.
		for (int i = 0; i < Rate; i++) samples[Rate / 2 + i] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / Rate);
		string path = Path.Combine(data, "voice.wav");
		SavWav.Save(path, Clip(samples));
		return path;
	}

	void Studio(string microphone)
	{
		Environment.SetEnvironmentVariable("PETGAME_MIC", microphone);
		Build(() =>
		{
			room = new Room(typeof(GameLogics), "Dog");
			Camera(Vector3.zero);
			Add<Collider>(Obj("Micro")).transform.position = new Vector3(0, 0, 5);
			background = Obj("background");
			Add<Renderer>(background);
			GameObject recorder = Obj("recorder");
			Add<ColorMicro>(recorder).bGround = background;
			capture = Add<SingleMicrophoneCapture>(recorder);
			capture._player = room.pet;
		});
		Frames(1);
	}

	[Fact]
	public void TapRecordsTrimsSavesAndThePetTalks()
	{
		Studio(Voice());
		Touch(GameObject.Find("Micro"), fingers: 2); // one toggle for the finger lifted, the other resting
		Engine.Run(0.2f);
		Assert.Equal(Color.red, background.renderer.material.color);
		Engine.Run(5f);
		string saved = Path.Combine(Application.persistentDataPath, "_test.wav");
		AudioClip clip = new WWW("file://" + saved).GetAudioClip(false, false, AudioType.WAV);
		// Trimming should leave about one second, the tone, with at most 40 samples lost at its
		// edges.
		Assert.InRange(clip.samples, Rate - 40, Rate);
		Assert.Equal(3.984f, capture.audio.pitch, 3);
		Assert.True(capture.audio.isPlaying);
		Assert.Equal(room.Anim("Talk"), room.pet.animation.playing);
		Engine.Run(0.2f);
		Assert.Equal(Color.white, background.renderer.material.color);

		capture.audio.Stop();
		// Play replays the saved take at the same length, and Stop halts it.
		capture.PlayPressed = true;
		Frames(2);
		Assert.True(capture.audio.isPlaying);
		Assert.Equal("_test", capture.audio.clip.name);
		Assert.Equal(clip.samples, capture.audio.clip.samples);
		capture.StopPressed = true;
		Frames(1);
		Assert.False(capture.audio.isPlaying);
	}

	[Fact]
	public void WithoutMicrophoneTheNoticeIsDrawn()
	{
		Studio(null);
		Assert.Contains(Engine.Drawn, item => item.EndsWith("Microphone not connected!"));
	}

	[Fact]
	public void TrimSilenceKeepsTheSoundAndDropsAllOfASilence()
	{
		// A clip with every sample below the 0.02 threshold trims to nothing. Loud first and last
		// samples keep the quiet one between them.
		Assert.Equal(0, SavWav.TrimSilence(Clip(0f, 0.01f, -0.01f), 0.02f).samples);
		Assert.Equal(3, SavWav.TrimSilence(Clip(0.5f, 0f, -0.5f), 0.02f).samples);
	}
}
