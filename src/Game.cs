/*
 * Holds a static table of eleven levels, each with a highscore, maximum, lap count and lock flag.
 * It is shared across scenes through static accessors that take a zero-based level index.
 */
using UnityEngine;

class Game : MonoBehaviour {
	
	private static int LEVELS = 11;
	private static LevelsStats[] Levels;
	public static int curentLevel;
	private static bool firstUse=true;
	
	public static bool back;
	public static bool music;
	public Game(){
		
	}
	
	void Start() 
    {
		// firstUse makes the table get built only once, so a later Game start keeps the highscores
		// and unlocks already earned; only level 0 starts unlocked.
		if(firstUse){
			Levels = new LevelsStats[LEVELS];
			Levels[0] = new LevelsStats(0,50,2,false);
			Levels[1] = new LevelsStats(0,150,2,true);
			Levels[2] = new LevelsStats(0,200,3,true);
			Levels[3] = new LevelsStats(0,250,3,true);
			Levels[4] = new LevelsStats(0,300,3,true);
			Levels[5] = new LevelsStats(0,350,3,true);
			Levels[6] = new LevelsStats(0,400,3,true);
			Levels[7] = new LevelsStats(0,400,3,true);
			Levels[8] = new LevelsStats(0,500,3,true);
			Levels[9] = new LevelsStats(0,500,3,true);
			Levels[10] = new LevelsStats(0,400,3,true);
		}
		firstUse = false;
	}
	
	/// <summary>
	/// The accessors index Levels directly, so lvl must be 0 to 10, and some Game must have run
	/// Start first.
	/// </summary>
	public static int getHighscoreOf(int lvl){
		return Levels[lvl].getHighscore();
	}
	
	public static int getMaxOf(int lvl){
		return Levels[lvl].getMax();
	}
	
	public static void setHighscoreOf(int lvl, int hs){
		Levels[lvl].updateHS(hs);
	}
	
	public static void unlock(int lvl){
		Levels[lvl].unlock();
	}
	
	public static bool getLockStatusOf(int lvl){
		return Levels[lvl].getLockStatus();
	}
	
	public static int levelsNumber(){
		return LEVELS;
	}
	
	public static int getLapsNumberOf(int lvl){
		return Levels[lvl].getLapsNumber();
	}
}
