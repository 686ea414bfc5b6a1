using UnityEngine;
using System.Collections;

/// <summary>
/// Level-select panel. Children of this object are the level entries, and a child's index is the
/// level number passed to Game. The panel and wayCamera move 50 units apart per step, and escape
/// eases the main camera back and hands control to Menu.
/// </summary>
public class MenuT : MonoBehaviour {
	private const int POW = 75;
	
	public Camera wayCamera;
	public Camera mainCamera;
	private Menu menu;
	
	public GameObject HighscoreGUItext;
	public GameObject MaxScoreGUItext;
	public GameObject LapsGUItext;
	
	public GUIText locked;
	
	public GUITexture GUItexture;
	public GUITexture loadingScreen;
	public GUITexture playTex;
	public GUIText play;

	private Transform[] trans;
	
	private Vector3 end;
	private Vector3 lastEndPoint;
	private Vector3 curentEndPoint;
	private Vector3 endCamera;
	private Vector3 cameraOnBack;
	private Vector3 mousePos;
	
	private Quaternion cameraRotationOnBack;
	
	private bool isActive = false;
	private bool goingBack = false;
	 
	public int curSelection;
	public int lastSelection;
	
	private long time = 0;
	private float smooth;
	
	// Use this for initialization
	void Start () {
		menu = mainCamera.GetComponent("Menu") as Menu; // get menu script class
		
		cameraRotationOnBack = mainCamera.transform.rotation; // store main cameras rotation
		cameraOnBack = mainCamera.transform.position;		// store main camera position
		
		HighscoreGUItext.active = false;
		MaxScoreGUItext.active = false;
		LapsGUItext.active = false;
		
		wayCamera.enabled = false; // hide the any camera
		
		locked.enabled = false;		// some gui disabled at the start (lock,guitexture,select,play,loadingscreen)
		GUItexture.enabled = false;
		loadingScreen.enabled = false;
		play.enabled = false;
        playTex.enabled = false;
		
		// Index order follows the string order of the child names, so names must sort in level
		// order. GetComponentsInChildren also picks up grandchildren.
		trans = GetTransforms(); // get transforms of childs of pannel and sort it
		curSelection = 0;		 // first selection
		// Needs at least two entries, or trans[lastSelection] below is out of range.
		lastSelection = 1;		 // last selection
		
		smooth = 0; // smooth
		end = new Vector3 (0, 0, POW);
		endCamera = wayCamera.transform.localPosition;
		lastEndPoint = trans[lastSelection].localPosition;
		curentEndPoint = trans[curSelection].localPosition;
		transform.position = new Vector3 (0, 0, POW) ;
		wayCamera.transform.localPosition = new Vector3 (0, 200, -POW);
		isActive = false; // wait for the signal from menu maing script to begin
	}
	
	public void setActive(){
		// Re-running Start resets every position and hides the GUI, which is why the GUI is
		// re-enabled right after.
		Start(); // restart all parameters
		isActive = true; // set menu to be active
		goingBack = false; // smooth animation is disabled
		wayCamera.enabled = true; // to enable gui and camera of this
		
		
		HighscoreGUItext.active = true;
		MaxScoreGUItext.active = true;
		LapsGUItext.active = true;
		
		
		GUItexture.enabled = true;
		play.enabled = true;
		playTex.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(Game.getLockStatusOf(curSelection));
		
		if(isActive){
			
			System.DateTime now = System.DateTime.Now; // get time now. Time here is a really important thing if some is going wrong just try to play whith this time
			// 2,500,000 ticks of 100 ns is 0.25 s, so a held key moves at most one entry per
			// quarter second. Only key steps reset the timer, but a mouse release inside this block
			// waits for it too; the press is recorded at once, so the release measures from it.
			if(Input.GetMouseButtonDown(0)){ // a simple mouse control
				mousePos = Input.mousePosition;
			}
			if(now.Ticks - time > 2500000L){
				if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow)){ // if 's' or down arrow is pressed
					if(curSelection < trans.Length - 1){ // if current is less then transform length
						// => then ok
						lastSelection = curSelection; // store current selection to the last selection
						curSelection ++; // increment current selection
						// Panel and camera move in opposite directions, 50 units per entry.
						end += new Vector3 (0, 50, 0); // start moving
						endCamera += new Vector3 (0, -50, 0);
						smooth = 0; // turn on this crooked smooth function
						time = System.DateTime.Now.Ticks; // turn on this crooked time
						// end of down
						
						// current and last are too
						lastEndPoint = new Vector3 (550, trans[lastSelection].localPosition.y, trans[lastSelection].localPosition.z);
						curentEndPoint = new Vector3 (450, trans[curSelection].localPosition.y, trans[curSelection].localPosition.z);
					}
				}
				
				if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow)){
					if(curSelection > 0){
						lastSelection = curSelection;
						curSelection --;
						end += new Vector3 (0, -50, 0);
						endCamera += new Vector3 (0, 50, 0);
						smooth = 0;
						time = System.DateTime.Now.Ticks;
						
						lastEndPoint = new Vector3 (550, trans[lastSelection].localPosition.y, trans[lastSelection].localPosition.z);
						curentEndPoint = new Vector3 (450, trans[curSelection].localPosition.y, trans[curSelection].localPosition.z);
					}
				}
				
				if(Input.GetMouseButtonUp(0)){
					mousePos = Input.mousePosition - mousePos;
					// Each 100 pixels of vertical drag is one entry. The cast rounds toward zero, so
					// +250 gives 2, +30 and -30 give 0 and -250 gives -2.
					int k = (int)(mousePos.y / 100);
					lastSelection = curSelection;
					curSelection += k;
					if(curSelection > trans.Length - 1) curSelection = trans.Length - 1;
					if(curSelection <  0) curSelection = 0;
					// Recomputed after clamping so the panel moves only as far as the selection
					// actually changed.
					k = curSelection - lastSelection;
					
					end += new Vector3 (0, 50 * k, 0);
					endCamera += new Vector3 (0, -50 * k, 0);
					smooth = 0;
					lastEndPoint = new Vector3 (550, trans[lastSelection].localPosition.y, trans[lastSelection].localPosition.z);
					curentEndPoint = new Vector3 (450, trans[curSelection].localPosition.y, trans[curSelection].localPosition.z);
				}
			}
			
			
			
			
			// Lerp toward the target with a rising factor; smooth climbs by 0.1 a frame, so a step
			// settles in about 10 frames, or about 20 at 0.05 when going back.
			wayCamera.transform.localPosition = Vector3.Lerp(wayCamera.transform.localPosition, endCamera, smooth); // main animation for moving camera and panel with selected lvl
			transform.localPosition = Vector3.Lerp(transform.localPosition, end, smooth);
			trans[lastSelection].localPosition = Vector3.Lerp(trans[lastSelection].localPosition, lastEndPoint, smooth);
			trans[curSelection].localPosition = Vector3.Lerp(trans[curSelection].localPosition, curentEndPoint, smooth);
			
			if(goingBack){ // if back is pressed and false. we are going to play animation to get main camera back
				mainCamera.transform.localPosition = Vector3.Lerp(mainCamera.transform.localPosition, cameraOnBack, smooth);
				mainCamera.transform.rotation = Quaternion.Slerp(mainCamera.transform.rotation, cameraRotationOnBack, smooth);
			}
				
			
			if(smooth < 1 && !goingBack)
				smooth += 0.1f;
			
			if(smooth < 1 && goingBack)
				smooth += 0.05f;
			
			
			// Runs once, because clearing isActive stops further Updates from reaching here.
			if(smooth >=1 && goingBack){ // setup for the main camera
				isActive = false;
				menu.setActive();
				trans[curSelection].localPosition = trans[curSelection].localPosition + new Vector3(POW,0,0);
				trans[0].position = trans[0].position + new Vector3(-POW,0,0);
			}
			
			// GetKey is true every frame the key is held, so loadScene can be called repeatedly
			// until the scene changes.
			if(Input.GetKey("return") && !Game.getLockStatusOf(curSelection)){ // loadScene
				loadScene ();
			}
				
			
			// Restores the start targets so the panel slides back while the main camera returns.
			// smooth is reset to restart the easing.
			if(Input.GetKey("escape")){ // if escape is pressed then back
				Game.back = false;
				goingBack = true;
				cameraRotationOnBack = Quaternion.LookRotation (new Vector3(-190,0,POW*10));
				cameraOnBack = new Vector3(0, 0, 0);
				wayCamera.enabled = false;
				
				HighscoreGUItext.active = false;
				MaxScoreGUItext.active = false;
				LapsGUItext.active = false;
				
				GUItexture.enabled = false;
				play.enabled = false;
				playTex.enabled = false;
				smooth = 0;
				end = new Vector3 (0, 0, POW);
				endCamera = new Vector3 (0, 200, -POW);
			}
			
			
			HighscoreGUItext.guiText.text = "Highscore: " + Game.getHighscoreOf(curSelection);
			
			MaxScoreGUItext.guiText.text = "Max Score: " + Game.getMaxOf(curSelection);
			
			LapsGUItext.guiText.text = "Laps: " + Game.getLapsNumberOf(curSelection);
			
			if(!Game.getLockStatusOf(curSelection)){
				locked.enabled = false;
			}
			else{
				locked.enabled = true;
			}
			
		}
	}
	
	
	
	Transform[] GetTransforms () {
		if(this.gameObject != null){
			ArrayList o = new ArrayList(this.gameObject.GetComponentsInChildren(typeof (Transform)));
			o.Remove(this.gameObject.transform);
			o.Sort(new GameObjectNameComparer());
			return (Transform[]) o.ToArray(typeof(Transform));
		}
		return null;
	}
	
	private Transform[] sort(Transform[] transforms){
		for(int i = 1; i < transforms.Length; i ++){
			float k = float.MaxValue;
			for(int j = i; j < transforms.Length; j ++){
				Vector3 vc = trans[j].localPosition;
				if(vc.y < k){
					k = trans[j].position.y;
					Transform t = transforms[i];
					transforms[i] = transforms[j];
					transforms[j] = t;					
				}
			}
		}
		return transforms;
	}
	
	/// <summary>
	/// Level scenes are one-based: selection 0 loads "Level 1". curentLevel is what OnEndLevel
	/// reads afterwards.
	/// </summary>
	public void loadScene(){
		if(!Game.getLockStatusOf(curSelection)){		//if lvl is unlocked then load game
			Game.curentLevel = curSelection;
			loadingScreen.enabled = true;
			wayCamera.enabled = false;		
			Application.LoadLevel("Level " + (curSelection + 1));
		}
	}
}
