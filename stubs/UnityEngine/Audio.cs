// Stand-in for the Unity engine, written for headless runs: audio, recorded in Engine.Played.
namespace UnityEngine
{
	public class AudioClip : Object { }

	// Play records "music NAME" and PlayOneShot "sfx NAME", unless muted.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }

		public void Play()
		{
			if (!mute && clip is not null)
				Engine.Played.Add("music " + clip.name);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (!mute)
				Engine.Played.Add("sfx " + oneShot.name);
		}
	}
}
