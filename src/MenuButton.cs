using UnityEngine;

public class MenuButton : MonoBehaviour {
	
	public Menu menu;
	public int num;
	
	void OnMouseDown(){
		// The other entry counts as the last selection, so num 1 gives 0 and num 0 gives 1.
		int n = num-1;
		if(n<0){
			n = num + 1;
		}
		menu.OnClick(num, n);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
