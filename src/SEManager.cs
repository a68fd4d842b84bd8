using UnityEngine;

/// <summary>
/// Plays the sound effects by name (see AudioName) on audio sources of its own object.
/// </summary>
public class SEManager : SingletonMonoBehaviour<SEManager>
{
	public void PlaySE(string seName, float delay = 0f, float volume = 1f, float pitch = 1f)
	{
		if (delay > 0f)
		{
			StartCoroutine(this.DelayMethod(delay, () => Play(seName, volume, pitch, false)));
			return;
		}
		Play(seName, volume, pitch, false);
	}

	public void PlayLoop(string seName)
	{
		Play(seName, 1f, 1f, true);
	}

	public void StopSE(string seName)
	{
		foreach (var source in GetComponents<AudioSource>())
		{
			if (source.isPlaying && source.clip.name == seName)
			{
				source.Stop();
			}
		}
	}

	/// <summary>
	/// Plays on a source that is not playing, else on a new one.
	/// </summary>
	private void Play(string seName, float volume, float pitch, bool loop)
	{
		AudioSource source = null;
		foreach (var item in GetComponents<AudioSource>())
		{
			if (!item.isPlaying)
			{
				source = item;
				break;
			}
		}
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
		}
		source.clip = Resources.Load<AudioClip>(seName);
		source.volume = volume;
		source.pitch = pitch;
		source.loop = loop;
		source.Play();
	}
}
