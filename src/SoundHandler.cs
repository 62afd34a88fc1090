using UnityEngine;

/// <summary>
/// Plays the clips of the scene by name: sounds once on _SfxSource, music looping on _MusicSource.
/// </summary>
public class SoundHandler : MonoBehaviour
{
	public AudioClip[] _Clips;
	public AudioSource _SfxSource;
	public AudioSource _MusicSource;

	AudioClip GetClip(string pName)
	{
		for(int i = 0; i < _Clips.Length; i++)
		{
			if(_Clips[i].name == pName)
			{
				return _Clips[i];
			}
		}
		return null;
	}

	public void SetSfx(string pName)
	{
		AudioClip pClip = GetClip(pName);
		if(pClip != null)
		{
			_SfxSource.PlayOneShot(pClip);
		}
	}

	public void SetMusic(string pName)
	{
		AudioClip pClip = GetClip(pName);
		if(pClip != null)
		{
			_MusicSource.clip = pClip;
			_MusicSource.loop = true;
			_MusicSource.Play();
		}
	}

	public void SetMute(bool pState)
	{
		_SfxSource.mute = pState;
		_MusicSource.mute = pState;
	}
}
