/*
 * Shows end-of-level results: levelEnd hides the running points, saves a new highscore, may unlock
 * the next level and shows score, max and highscore texts. Start hides those texts first. After
 * levelEnd, Update spins camBox and return loads the Menu scene, while escape loads it at any
 * time.
 */
using UnityEngine;

public class OnEndLevel : MonoBehaviour {
	
	public GUIText GUITextPoints;
	public GUIText GUIPoints;	
	public GUIText score;
	public GUIText max;
	public GUIText highscore;
	public GUIText pcontinue;
	public GUITexture GUItexture;
	public GameObject camBox;
	public Camera cam;
	private bool isActive = false;
	
	void Start() {
		GUItexture.enabled = false;
		score.enabled = false;
		max.enabled = false;
		highscore.enabled = false;
		pcontinue.enabled = false;
	}
	
	public void levelEnd(){
		isActive = true;
		
		GUItexture.enabled = true;
		GUITextPoints.enabled = false;
		GUIPoints.enabled = false;
		// Appends to the text the label already holds, so each levelEnd call adds the values
		// again.
		score.text += GUIPoints.text;
		max.text += "" + Game.getMaxOf(Game.curentLevel);
		// int.Parse throws if the points text is not a plain integer.
		if(int.Parse(GUIPoints.text) > Game.getHighscoreOf(Game.curentLevel)){
			Game.setHighscoreOf(Game.curentLevel, int.Parse(GUIPoints.text));
		}
		highscore.text += "" + Game.getHighscoreOf(Game.curentLevel);
		// Unlock threshold is 80% of max with integer division: max 250 needs 200, and max 99
		// needs 79. The last level has no next one to unlock.
		if(int.Parse(GUIPoints.text) >= (Game.getMaxOf(Game.curentLevel) * 80 / 100) && Game.curentLevel < Game.levelsNumber() - 1) Game.unlock(Game.curentLevel + 1);
		score.enabled = true;
		max.enabled = true;
		highscore.enabled = true;
		pcontinue.enabled = true;
		
	}
	
	
	void Update(){
		if(Input.GetKey("escape")){
			Game.back = true;
			Application.LoadLevel("Menu");
		}
		if(isActive){
			camBox.transform.Rotate(0,1,0);
			if(Input.GetKey("return")){
				Game.back = true;
				Application.LoadLevel("Menu");
				
			}
		}
	}
}
