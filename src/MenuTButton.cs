/*
 * A mouse click here forwards to MenuT.loadScene, which checks the lock.
 */
using UnityEngine;

public class MenuTButton : MonoBehaviour {
	public MenuT menuT;
	void OnMouseDown () {
		menuT.loadScene();
	}
}
