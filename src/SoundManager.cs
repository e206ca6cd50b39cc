using UnityEngine;

// Plays the UI sound effects (Resources "Sound/<name>") on one AudioSource.
public class SoundManager : LMMonoSingleton<SoundManager>
{
	private AudioSource mSource;

	private AudioSource Source
	{
		get
		{
			if (mSource == null)
			{
				mSource = GetComponent<AudioSource>();
				if (mSource == null)
				{
					mSource = gameObject.AddComponent<AudioSource>();
				}
			}
			return mSource;
		}
	}

	private void Awake()
	{
		mSource = Source;
	}

	public void PlaySFX(SFX sfx)
	{
		Source.PlayOneShot(Resources.Load<AudioClip>("Sound/" + sfx));
	}

	public void cbb(mt id)
	{
		Source.PlayOneShot(Resources.Load<AudioClip>("Sound/" + id));
	}

	public void PauseAudio(string clipName)
	{
		AudioSource source = Source;
		if (source.clip != null && source.clip.name == clipName && source.isPlaying)
		{
			source.Pause();
		}
	}
}
