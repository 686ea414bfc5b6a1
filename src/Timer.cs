using UnityEngine;

/// <summary>
/// Sits on the level's points label and writes the points there as a whole number: ten a second of
/// race time, less 10 for each hit. After the level's laps it stops and ends the level once.
/// </summary>
public class Timer : MonoBehaviour {
	
	public Bolid bolid;
	public OnEndLevel onEndLevel;
	private float time;
	private int lost;
	private bool end;
	
	// Update is called once per frame
	void Update () {
		if(end) return;
		time += Time.deltaTime;
		// levelEnd reads the points from this label, so it is written before the lap check.
		guiText.text = "" + (Mathf.FloorToInt(time * 10) - lost);
		if(bolid.laps >= Game.getLapsNumberOf(Game.curentLevel)){
			end = true;
			onEndLevel.levelEnd();
		}
	}
	
	/// <summary>
	/// Called by BolidCollision on each hit.
	/// </summary>
	public void decPoints(){
		lost += 10;
	}
}
