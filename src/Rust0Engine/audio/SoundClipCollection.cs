using Microsoft.Xna.Framework.Audio;
using Rust0Engine.core;
using Rust0Engine.utils;

namespace Rust0Engine.audio
{
	/**
	* A set of sound effects played at a default volume, silent while SOUND_ENABLED is false.
	*/
	public class SoundClipCollection
	{
		public static bool SOUND_ENABLED = true;

		private readonly SoundEffect[] clips;
		private readonly float volume;

		/**
		* Loads the named sound effects; volume (0..1) is used when Play is given none.
		*/
		public SoundClipCollection(float volume, params string[] names)
		{
			this.volume = volume;
			clips = new SoundEffect[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				clips[i] = AssetManager.Get<SoundEffect>(names[i]);
			}
		}

		/**
		* Plays a random clip.
		*/
		public void Play()
		{
			Play(Calculator.Random.Next(clips.Length));
		}

		/**
		* Plays clip index at the default volume.
		*/
		public void Play(int index)
		{
			Play(index, volume);
		}

		/**
		* Plays clip index at the given volume (0..1).
		*/
		public void Play(int index, float volume)
		{
			if (SOUND_ENABLED)
			{
				clips[index].Play(volume, 0f, 0f);
			}
		}
	}
}
