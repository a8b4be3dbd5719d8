/*
 * On Awake, applies the saved music volume to a single AudioSource if one was saved;
 * changeMusicVolume sets it and saves the value under the same key.
 */
using UnityEngine;

[System.Serializable]
public class AudioVolumeOp : MonoBehaviour {

	public float musicVolume;
	public AudioSource music;

	[HideInInspector]
	public float[] soundDefVolume;

	public virtual void Awake (){
		if(ReadWriteFile.checkFileExist("Music_Volume")){
			musicVolume = ReadWriteFile.readFileToFloat("Music_Volume");
			changeMusicVolume(musicVolume);
		}
	}
	
	public virtual void changeMusicVolume(float _volume){
		music.audio.volume = _volume;
		musicVolume = _volume;
		ReadWriteFile.writeFileFloat(musicVolume,"Music_Volume");
	}
}
