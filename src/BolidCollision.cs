/*
 * Takes points from the Timer on each collision and shakes this body every frame by a small random
 * offset around its parent's origin.
 */
using UnityEngine;

public class BolidCollision : MonoBehaviour {
	
	public GameObject go;
	private Timer timer;
	private Vector3 end;
	private System.Random randomNumber;
	
	// Use this for initialization
	void Start () {
		timer = go.GetComponent("Timer") as Timer;
		randomNumber = new System.Random();
	}
	
	void OnCollisionEnter()
    {
        timer.decPoints();
    }
	
	void Update(){
		end = new Vector3(randomNumber.Next(4)/40.0f,randomNumber.Next(4)/40.0f,randomNumber.Next(4)/40.0f);
		transform.localPosition = Vector3.Lerp(new Vector3(0,0,0), end, Time.deltaTime);
	}
}
