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
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}
}
