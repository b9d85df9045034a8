using System;
using UnityEngine;

/// <summary>
/// One sound effect of the board. It plays on the level's "AudioSource SFX", whose volume
/// AudioManager sets (so the effects toggle and slider apply).
/// </summary>
[Serializable]
public class AudioFx
{
	public AudioClip clip;

	public void play()
	{
		GameObject sfx = GameObject.Find("AudioSource SFX");
		if (clip == null || sfx == null)
		{
			return;
		}
		AudioSource fuente = sfx.GetComponent<AudioSource>();
		fuente.clip = clip;
		fuente.Play();
	}
}
