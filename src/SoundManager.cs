using UnityEngine;

// Plays the UI sound effects (Resources "Sound/<name>") on one AudioSource.
public class SoundManager : LMMonoSingleton<SoundManager>
{
	private AudioSource mSource;

	private void Awake()
	{
		mSource = GetComponent<AudioSource>();
		if (mSource == null)
		{
			mSource = gameObject.AddComponent<AudioSource>();
		}
	}

	/// <summary>
	/// The clip name is the enum member's name, so renaming a member changes the file loaded.
	/// </summary>
	public void PlaySFX(SFX sfx)
	{
		mSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + sfx));
	}

	public void PlayEffect(SoundEffect id)
	{
		mSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + id));
	}

	/// <summary>
	/// Replaces the source's clip, unlike the one-shot calls, which leave it as it is.
	/// </summary>
	public void PlayAudio(string clipName)
	{
		mSource.clip = Resources.Load<AudioClip>("Sound/" + clipName);
		mSource.Play();
	}
}
