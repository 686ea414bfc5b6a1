/*
 * Shows the credits texts and picture when Menu calls setActive. On Escape it hides them again and
 * swings the main camera back to the origin and the menu heading, then hands control back to Menu.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	public GUIText text1;
	public GUIText text2;
	public GUIText text5;
	public GUIText text6;
	public GUIText text7;
	public GUIText text8;
	public GUIText text9;
	public GUITexture texture;
	public Camera mainCamera;
	
	private Menu menu;
	private Vector3 endPos;
	private Quaternion endRot;
	private float smooth;
	private bool back;
	
	// Use this for initialization
	void Start () {
		text1.enabled = false;
		text2.enabled = false;
		text5.enabled = false;
		text6.enabled = false;
		text7.enabled = false;
		text8.enabled = false;
		text9.enabled = false;
		texture.enabled = false;
		endPos = new Vector3(0,0,0);
    	endRot = Quaternion.LookRotation(new Vector3(-190,0,750));
		back = false;
		menu = mainCamera.GetComponent("Menu") as Menu;
	}
	
	// Update is called once per frame
	void Update () {
		// Start is reused here to hide every element. smooth restarts at 0 and gains 0.05 per
		// frame, so the camera move lasts about 20 frames before menu.setActive runs.
		if(Input.GetKey("escape")){
			Start();
			back = true;
			smooth = 0;
		}
		if(back){
			mainCamera.transform.localPosition = Vector3.Lerp(mainCamera.transform.localPosition, endPos, smooth);
			mainCamera.transform.rotation = Quaternion.Slerp(mainCamera.transform.rotation, endRot, smooth);
		}
		if(smooth <1){
			smooth+=0.05f;
		}
		if(smooth >=1 && back){
			back = false;
			menu.setActive();
		}
	}
	
	public void setActive(){
		text1.enabled = true;
		text2.enabled = true;
		text5.enabled = true;
		text6.enabled = true;
		text7.enabled = true;
		text8.enabled = true;
		text9.enabled = true;
		texture.enabled = true;
	}
}
