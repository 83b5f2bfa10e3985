/*
 * Plays all sounds through a single AudioSource it adds at Awake; the click clip stays null until
 * loadButtonClickSound runs.
 */
using UnityEngine;

public class SoundKit : MonoSingleton<SoundKit>
{
	private AudioSource audioSource;

	private AudioClip buttonClickSound;

	private void Awake()
	{
		this.audioSource = this.gameObject.AddComponent<AudioSource>();
	}

	public void loadButtonClickSound()
	{
		this.buttonClickSound = Resources.Load("sound/buttonclick") as AudioClip;
	}

	public void PlayButtonClick()
	{
		this.playOneShot(this.buttonClickSound);
	}

	public void playBackgroundMusic(AudioClip clip, float volume, bool loop)
	{
		this.audioSource.clip = clip;
		this.audioSource.volume = volume;
		this.audioSource.loop = loop;
		// Music uses the source's clip, so a new call replaces the track, while one-shots play
		// over it.
		this.audioSource.Play();
	}

	public void playOneShot(AudioClip clip)
	{
		this.audioSource.PlayOneShot(clip);
	}
}
