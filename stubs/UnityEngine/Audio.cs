// Stand-in for the Unity engine: AudioClip, AudioSource, AudioListener (state only, no sound; play time follows Engine.RealTime; a one-shot is logged).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;   // seconds
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public float panLevel = 1f;

		bool playing;
		float offset;      // clip position when (re)started, or while stopped/paused
		float startReal;   // Engine.RealTime at which playback (re)started

		float Position
		{
			get
			{
				if (!playing) return offset;
				float elapsed = Engine.RealTime - startReal;
				return elapsed <= 0f ? offset : offset + elapsed * pitch;
			}
		}
		float Length { get { return clip != null ? clip.length : 0f; } }

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && pitch > 0f && Position >= Length) { playing = false; offset = 0f; }
				return playing;
			}
		}

		public float time
		{
			get
			{
				if (!isPlaying) return offset;
				float p = Position;
				return loop && Length > 0f ? p % Length : Mathf.Min(p, Length);
			}
			set
			{
				offset = Mathf.Max(0f, value);
				startReal = Engine.RealTime;
			}
		}

		// Unity does nothing (but warn) when no clip is set.
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			if (clip == null) return;
			if (isPlaying) offset = 0f;
			playing = true;
			startReal = Engine.RealTime + Mathf.Max(0f, delay);
		}
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Debug.Log("sound " + clip.name + " at " + Time.time.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " s");
		}
		public void Stop() { playing = false; offset = 0f; }
		public void Pause()
		{
			if (!isPlaying) return;
			offset = time;
			playing = false;
		}
	}
}
