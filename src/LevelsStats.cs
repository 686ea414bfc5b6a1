/*
 * Stores one level's highscore, maximum, lap count and lock flag. updateHS overwrites the
 * highscore without comparing, so the caller decides whether a score is better.
 */
using UnityEngine;

public class LevelsStats{
	private int highscore;
	private int max;
	private int laps;
	private bool locked;
	
	//create a level
	//set the necessary statistics
	public LevelsStats(int highscore, int max, int laps, bool locked){
		this.highscore = highscore;
		this.max = max;
		this.laps = laps;
		this.locked = locked;
	}
	
	public int getHighscore(){
		return highscore;
	}
	
	public int getMax(){
		return max;
	}
	
	public int getLapsNumber(){
		return laps;
	}
	
	public void updateHS(int hs){
		highscore = hs;
	}
	
	public void unlock(){
		locked = false;
	}

	public bool getLockStatus(){
		return locked;
	}
}
