using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the craft around the spline points in a closed loop. SplineRoot must be set and hold at
/// least two points, or Start fails on trans[0] and trans[1].
/// </summary>
public class Bolid : MonoBehaviour {
	
	
	public GameObject SplineRoot;
	public int laps;
	private Transform[] trans;
	int curPosition;
	Vector3 start;
	Vector3 end;
	int step;
	
	// Use this for initialization
	void Start () {
		trans = GetTransforms();
		trans = sort(trans);
		transform.position = trans[0].position;
		curPosition = 1;
		start = trans[0].position;
		end = trans[1].position;
		step = 0;
	}
	
	void Update () {
		// Each segment takes 11 frames. step runs 0 to 10, and at step 10 SmoothStep gives exactly 1,
		// so the craft lands on end, up to float rounding in Lerp, and this near-zero distance test moves on.
		if(Vector3.Distance(transform.position,trans[curPosition].position) < 0.01f){
			start = trans[curPosition].position;
			// Reaching point 0 again closes a lap; the start at point 1 is none.
			if(curPosition == 0) laps++;
			// Wrapping to point 0 after the last one closes the loop.
			if(curPosition == trans.Length - 1) curPosition = 0;
			else
				curPosition++;
			end = trans[curPosition].position;
		}
		if(step > 10) step = 0;
		float smooth = Mathf.SmoothStep(0,1,0.1f * step);
		step++;
		transform.localPosition = Vector3.Lerp(start, end, smooth);
	}
	
	Transform[] GetTransforms() {
		if(SplineRoot != null) {
			ArrayList list = new ArrayList(SplineRoot.GetComponentsInChildren(typeof(Transform)) );
			// IMPORTANT - if you have other transforms in the same inspector hierarchy as this spline root, delete the following line.
			// I used it so that I could parent this script's gameobject to the spline root, however if you do include it in the gameobject hierarchy you will find it at index 0 in the array.
			list.Remove(SplineRoot.transform);
			list.Sort(new GameObjectNameComparer());
			return (Transform[])list.ToArray(typeof(Transform));
		}
		return null;
	}
	
	/// <summary>
	/// Greedy nearest-neighbour order, done in place. Index 0 stays put, and each later slot gets
	/// the remaining point closest to the one before it. On a tie the earlier point wins.
	/// </summary>
	Transform[] sort(Transform[] transforms) {
		for(int i = 1; i < transforms.Length; i++) {
			float min = float.MaxValue;
			for(int j = i; j < transforms.Length; j++) {
				if(Vector3.Distance(transforms[i-1].position, transforms[j].position) < min) {
					min = Vector3.Distance(transforms[i-1].position, transforms[j].position);
					Transform temp = transforms[i];
					transforms[i] = transforms[j];
					transforms[j] = temp;
				}
			}
		}
		return transforms;
	}
}
