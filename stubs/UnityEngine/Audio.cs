// Stands in for Unity's UnityEngine.AudioSource and AudioClip: nothing sounds, a play is logged.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		bool playing;
		double endsAt;

		// A clip plays for its length unless it loops.
		public bool isPlaying { get { return playing && (loop || clip == null || Time.now < endsAt); } }

		public void Play()
		{
			Debug.Log("AudioSource '" + name + "' plays " + (clip == null ? "nothing" : "'" + clip.name + "'") + (mute ? " (muted)" : ""));
			playing = true;
			endsAt = Time.now + (clip == null ? 0 : clip.length);
		}
		// A one-shot sound over whatever plays; it does not change clip or isPlaying.
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("AudioSource '" + name + "' plays '" + (clip == null ? "nothing" : clip.name) + "' once" + (mute ? " (muted)" : ""));
		}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Plays '" + clip.name + "' at " + position);
		}
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}
}
