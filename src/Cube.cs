/*
 * When hit, removes itself and both ropes and spawns the crash object at its parent's origin in
 * their place.
 */
using UnityEngine;

public class Cube : MonoBehaviour {
	
	public GameObject rope1;
	public GameObject rope2;
	public GameObject crash;
	private GameObject newCrash;
	
	void OnCollisionEnter()
    {
		Destroy(rope1);
		Destroy(rope2);
		Destroy(gameObject);
		newCrash = (GameObject)Instantiate(crash);
		newCrash.transform.parent = gameObject.transform.parent;
		newCrash.transform.localPosition = new Vector3(0,0,0);
	}

}
