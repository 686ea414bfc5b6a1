/*
 * Runs the main menu: up/down keys or clicks move between two entries, sliding the chosen entry
 * forward and the previous one back. Confirming flies the camera toward the level menu or the
 * credits. Once the move ends, control passes to MenuT or Credits through setActive, and this
 * script ignores input until its own setActive reruns Start.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	private const int zoom = 100;
	public GameObject MenuObject;
	public GameObject tMenu;
	public GameObject creditsMenu;
	private Credits credits;
	private Transform[] trans;
	private Vector3 end;
	private Vector3 lastEndPoint;
	private Vector3 curentEndPoint;
	private Quaternion endRotation;
	private MenuT menut;
	private float smooth;
	private long time;
	public int curSelection;
	private int lastSelection;
	private bool isActive;
	private bool confirmed;
	public GUITexture soundButton;
	public GUIText soundText;
	
	
	/// <summary>
	/// This is static so that a click recorded through OnClick is seen by the next Update; it is
	/// cleared when Return or the click is handled.
	/// </summary>
	private static bool click;
	
	// Use this for initialization
	void Start () {
		menut = tMenu.GetComponent("MenuT") as MenuT;
		credits = creditsMenu.GetComponent("Credits") as Credits;
		isActive = true;
		trans = GetTransforms();
		trans = sort(trans);
		curSelection = 1;
		lastSelection = 0;
		time = 0;
		smooth = 0;
		end = new Vector3 (0,0,0);
		lastEndPoint = new Vector3(45,30,275);
		curentEndPoint = new Vector3(75,-20,350);
		endRotation = transform.rotation;
		confirmed = false;
		click = false;
		soundButton.enabled = true;
		soundText.enabled=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive){
			System.DateTime t1 = System.DateTime.Now;
			// 5000000 ticks is 0.5 s, so after an up or down move, keys are read again only half a
			// second later.
			if(t1.Ticks - time > 5000000){
				if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow)){
					// curSelection only takes 0 or 1: 1 leads to MenuT and 0 leads to Credits.
					if(curSelection < 1){
						lastSelection = curSelection;
						curSelection++;
						time = System.DateTime.Now.Ticks;
						smooth = 0;
						lastEndPoint = new Vector3(45,trans[lastSelection].localPosition.y, 275);
						curentEndPoint = new Vector3(75,trans[curSelection].localPosition.y, 350);
					}
				}
				if(Input.GetKey("s")||Input.GetKey(KeyCode.DownArrow)){
					if(curSelection > 0){
						lastSelection = curSelection;
						curSelection--;
						time = System.DateTime.Now.Ticks;
						lastEndPoint = new Vector3(45,trans[lastSelection].localPosition.y, 275);
						curentEndPoint = new Vector3(75,trans[curSelection].localPosition.y, 350);
						smooth = 0;
					}
				}
				if(Input.GetKey(KeyCode.Return) || click){
					click = false;
					smooth = 0;
					confirmed = true;
					soundText.enabled=false;
					soundButton.enabled = false;
					if(curSelection == 1){
						end = new Vector3(0,275,0);
						endRotation = Quaternion.LookRotation(new Vector3(600,0,250));
					}
					if(curSelection == 0){
						end = new Vector3(0,-275,0);
						endRotation = Quaternion.LookRotation(new Vector3(100,275,-600));
						
					}
				}
			}
			// Game.back puts the camera straight into the level-menu pose with a factor of 1 and
			// hands over to MenuT at once, with no transition.
			if(Game.back){
				end = new Vector3(0,275,0);
				endRotation = Quaternion.LookRotation(new Vector3(600,0,250));
				transform.localPosition = Vector3.Lerp(transform.localPosition, end, 1);
				transform.rotation = Quaternion.Slerp(transform.rotation, endRotation, 1);
				isActive = false;
				menut.setActive();
			}
			// smooth gains 0.075 per frame, so it first reaches 1 after 14 frames (0.975 after 13,
			// then 1.05); the handover waits for that.
			if(smooth >=1 && confirmed && curSelection == 1){
				isActive = false;
				menut.setActive();
			}
			if(smooth >=1 && confirmed && curSelection == 0){
				isActive = false;
				credits.setActive();
			}
			if(smooth<1){
				smooth+=0.075f;
			}
			if(confirmed){
				transform.localPosition = Vector3.Lerp(transform.localPosition, end, smooth);
				transform.rotation = Quaternion.Slerp(transform.rotation, endRotation, smooth);
			}
			// One smooth value drives both entries: the outgoing one eases back to x 45, z 275 and
			// the incoming one forward to x 75, z 350, each keeping its own height.
			trans[lastSelection].localPosition = Vector3.Lerp(trans[lastSelection].localPosition, lastEndPoint, smooth);
			trans[curSelection].localPosition = Vector3.Lerp(trans[curSelection].localPosition, curentEndPoint, smooth);
		}
	}
	
	Transform[] GetTransforms() {
		if(MenuObject != null) {
			ArrayList list = new ArrayList(MenuObject.GetComponentsInChildren(typeof(Transform)) );
			list.Remove(MenuObject.transform);
			list.Sort(new GameObjectNameComparer());
			return (Transform[])list.ToArray(typeof(Transform));
		}
		return null;
	}
	
	Transform[] sort(Transform[] transforms) {
		for(int i = 1; i < transforms.Length; i++) {
			float min = float.MaxValue;
			for(int j = i; j < transforms.Length; j++) {
				Vector3 v = trans[j].position;
				if(v.y < min) {
					min = trans[j].position.y;
					Transform temp = transforms[i];
					transforms[i] = transforms[j];
					transforms[j] = temp;
				}
			}
		}
		return transforms;
	}
	
	/// <summary>
	/// Rerunning Start resets the selection to 1, the entry targets and the sound controls before
	/// input is accepted again.
	/// </summary>
	public void setActive(){
		Start();
		isActive = true;
		confirmed = false;
	}
	
	public void setCurent(int newCurent){
		lastSelection = curSelection;
		curSelection = newCurent;
	}
	
	public void OnClick(int cur, int last){
		lastSelection = last;
		curSelection = cur;
		click = true;
	}
}
