// Stands in for Unity's animation components (Animator, legacy Animation, ParticleSystem): with no
// art they only keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Animation : Behaviour
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public bool Play() { playing = true; return true; }
		public void Stop() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
}
