/*
 * A small working replacement for the WAV helper that src/ calls, written from its callers:
 * TrimSilence drops the quiet ends of a clip, Save writes a 16-bit PCM WAV.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class SavWav
{
	/// Drops the leading and trailing sample frames whose every sample is under min in size.
	public static AudioClip TrimSilence(AudioClip clip, float min)
	{
		var samples = new float[clip.samples * clip.channels];
		clip.GetData(samples, 0);
		int first = 0, last = clip.samples - 1;
		while (first <= last && Quiet(samples, first, clip.channels, min)) first++;
		while (last >= first && Quiet(samples, last, clip.channels, min)) last--;
		int frames = last - first + 1;
		AudioClip trimmed = AudioClip.Create(clip.name, frames, clip.channels, clip.frequency, false);
		var kept = new float[frames * clip.channels];
		Array.Copy(samples, first * clip.channels, kept, 0, kept.Length);
		trimmed.SetData(kept, 0);
		return trimmed;
	}

	static bool Quiet(float[] samples, int frame, int channels, float min)
	{
		for (int c = 0; c < channels; c++)
			if (Math.Abs(samples[frame * channels + c]) >= min) return false;
		return true;
	}

	/// Writes the clip as a 16-bit PCM WAV; ".wav" is added when the name lacks it.
	public static bool Save(string filename, AudioClip clip)
	{
		if (!filename.EndsWith(".wav", StringComparison.OrdinalIgnoreCase)) filename += ".wav";
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
		var samples = new float[clip.samples * clip.channels];
		clip.GetData(samples, 0);
		using var writer = new BinaryWriter(File.Create(filename));
		writer.Write(Encoding.ASCII.GetBytes("RIFF"));
		writer.Write(36 + samples.Length * 2);
		writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		writer.Write(16);
		writer.Write((short)1);
		writer.Write((short)clip.channels);
		writer.Write(clip.frequency);
		writer.Write(clip.frequency * clip.channels * 2);
		writer.Write((short)(clip.channels * 2));
		writer.Write((short)16);
		writer.Write(Encoding.ASCII.GetBytes("data"));
		writer.Write(samples.Length * 2);
		foreach (float s in samples) writer.Write((short)Math.Round(Math.Clamp(s, -1f, 32767f / 32768f) * 32768f));
		return true;
	}
}
