using UnityEngine;

public class Music : MonoBehaviour
{
	public AudioClip SoundClip; // playing sound file
	// Static, so that soundOn and soundOff reach the source that plays, whichever copy is called.
	private static AudioSource SoundSource; // object for playing
	private AudioListener SoundListener; // audio listener
	
	void Awake()
	{
		// Survives scene loads. When a scene carrying another copy loads, Start destroys that copy
		// because Game.music is already true.
		DontDestroyOnLoad(gameObject); // dont main game object to destroy
		if(!Game.music) SoundSource = gameObject.AddComponent("AudioSource") as AudioSource; // add sound source
		SoundSource.loop = true; // setup for looping
				
	}
	
	
	void Start(){
		if(Game.music){ // if music is started then destroy this object
			Destroy(gameObject);
		}
		if(!Game.music){ // if music is not running then run
			SoundSource.clip = SoundClip;
			SoundSource.Play();
			Game.music = true;
		}
	}
	
	public void soundOn(){ // on music
		SoundSource.volume = 1;
	}
	
	public void soundOff(){ // off music
		SoundSource.volume = 0;
	}
}
