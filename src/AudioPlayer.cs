using UnityEngine;

/// <summary>
/// The level's music and board effects. On its first frame (after IniciarJuego.Start may have
/// changed bgm[0]) it plays bgm[0] on the level's "AudioSource BGM", whose volume AudioManager sets.
/// </summary>
public class AudioPlayer : MonoBehaviour
{
	public AudioClip[] bgm = new AudioClip[1];
	public AudioFx gameOverSoundFx = new AudioFx();
	public AudioFx convertingSpecialFx = new AudioFx();
	private bool musicaIniciada;

	void Update()
	{
		if (musicaIniciada)
		{
			return;
		}
		musicaIniciada = true;
		GameObject musica = GameObject.Find("AudioSource BGM");
		if (musica != null && bgm.Length > 0 && bgm[0] != null)
		{
			AudioSource fuente = musica.GetComponent<AudioSource>();
			fuente.clip = bgm[0];
			fuente.Play();
		}
	}
}
