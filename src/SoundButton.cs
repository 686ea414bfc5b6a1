/*
 * Each click sets the Music volume to 0 or 1 and updates the label; sound holds the state before
 * the click.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
	public GameObject musicObject;
	public GUIText soundText;
	private Music music;
	public bool sound = true;
	
	void Start() {
        music = musicObject.GetComponent("Music") as Music;
    }
	
	void OnMouseDown () {
		if(sound)
			music.soundOff();
		
		if(!sound)
			music.soundOn();
		
		if(sound)
			soundText.text = "sound: off";
		
		if(!sound)
			soundText.text = "sound: on";
		sound = !sound;
		
	}
}
