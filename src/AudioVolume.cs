/*
 * When cameraObj is set, the saved stage index picks one BGMusic object to keep and play, and the
 * others are destroyed. Then every AudioSource on this object is recorded with its starting
 * volume, so saved sound and music levels read through ReadWriteFile can scale them. Each volume
 * change is written back under the same key.
 */
using UnityEngine;

[System.Serializable]
public class AudioVolume : MonoBehaviour {
	
    public Camera cameraObj;
	public float soundVolume;
	public float musicVolume;
    public GameObject[] BGMusic;
	public AudioSource music;
	[HideInInspector]
	public AudioSource[] allSound;
	[HideInInspector]
	public float[] soundDefVolume;

	
	public virtual void Awake (){

        if(cameraObj != null){

            var stage = ReadWriteFile.readFileToInt("Stage_Select");

            for( int i = 0 ; i < BGMusic.Length ; i++){
                if(stage != i) Destroy(BGMusic[i]);
            }
            
            // The saved stage must be a valid index into BGMusic, or this line throws.
            music = BGMusic[stage].GetComponent<AudioSource>();
            music.Play();
        }

		Component[] sounds = GetComponents(typeof(AudioSource));
		allSound = new AudioSource[sounds.Length];
		soundDefVolume = new float[sounds.Length];

		for(int i=0;i<allSound.Length;i++){
			allSound[i] = (AudioSource)sounds[i];
			soundDefVolume[i] = allSound[i].volume;
		}
		
		if(ReadWriteFile.checkFileExist("Sound_Volume")){
			soundVolume = ReadWriteFile.readFileToFloat("Sound_Volume");
			changeSoundVolume(soundVolume);
		}

		if(ReadWriteFile.checkFileExist("Music_Volume")){
			musicVolume = ReadWriteFile.readFileToFloat("Music_Volume");
			changeMusicVolume(musicVolume);
		}
		else{
			music.audio.Play();
		}
	}
	
	public virtual void changeSoundVolume(float _volume){
		for(int i=0;i<allSound.Length;i++){
			// The level scales the default volume captured in Awake, so repeated changes don't
			// compound: a default of 0.8 at a setting of 0.5 gives 0.4.
			allSound[i].volume = _volume * soundDefVolume[i];
		}
		soundVolume = _volume;
		ReadWriteFile.writeFileFloat(soundVolume, "Sound_Volume");
	}
	
	public virtual void changeMusicVolume(float _volume){
        music.audio.volume = _volume;
        if(!music.audio.isPlaying) music.audio.Play();
        musicVolume = _volume;
		ReadWriteFile.writeFileFloat(musicVolume, "Music_Volume");
	}
}
