/*
 * Gathers every AudioSource on this GameObject and records their starting volumes. Awake then
 * restores the sound and music levels saved under Sound_Volume and Music_Volume. Each change
 * method applies its level and writes it back to its file.
 */
using UnityEngine;
using System;

[Serializable]
public class AudioVolumeMenu : MonoBehaviour
{


	public float soundVolume;
	public float musicVolume;
	public float soundChangeSpeed;
	public AudioSource music;
	
	[HideInInspector]
	public AudioSource[] allSound;
	[HideInInspector]
	public float[] soundDefVolume;

	public virtual void Awake()
	{
		var sources = GetComponents(typeof(AudioSource));
		allSound = new AudioSource[sources.Length];
		soundDefVolume = new float[sources.Length];
		
		for (var i =  0 ; i < allSound.Length; i ++)
		{
			allSound[i] = (AudioSource)sources[i];
			// The inspector volume is treated as the full level that changeSoundVolume scales
			// from, e.g. default 0.8 at level 0.5 gives 0.4.
			soundDefVolume[i] = allSound[i].volume;
		}
		

		
		if (ReadWriteFile.checkFileExist( "Sound_Volume" ))
		{
			soundVolume = ReadWriteFile.readFileToFloat( "Sound_Volume" );
			changeSoundVolume(soundVolume);
		}
		// With no saved music level, the music simply starts playing at its current volume.
		if (ReadWriteFile.checkFileExist( "Music_Volume" ))
		{
			musicVolume = ReadWriteFile.readFileToFloat( "Music_Volume" );
			changeMusicVolume(musicVolume);
		}
		else
			music.audio.Play();
	}

	public virtual void Update()
	{
		// Eases the second AudioSource's pitch toward a new random value between 0 and 2 each
		// frame, so at least two AudioSources must be present.
		allSound[ 1 ].pitch = Mathf.Lerp(allSound[ 1 ].pitch, UnityEngine.Random.Range(0f, 2f), Time.deltaTime * soundChangeSpeed);
	}

	public virtual void changeSoundVolume(float _volume)
	{
		for (var i =  0 ; i < allSound.Length; i ++)
			allSound[i].volume = _volume * soundDefVolume[i];
		
		soundVolume = _volume;
		ReadWriteFile.writeFileFloat( soundVolume, "Sound_Volume" );
	}

	public virtual void changeMusicVolume(float _volume)
	{
		music.audio.volume = _volume;
		
		if (!music.audio.isPlaying)
			music.audio.Play();
		
		musicVolume = _volume;
		ReadWriteFile.writeFileFloat( musicVolume, "Music_Volume" );
	}
}
