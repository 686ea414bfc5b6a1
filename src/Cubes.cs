/*
 * Places obstacles along a path of named points once, at Start. From index 5, every d-th point has
 * a two-in-three chance of getting one or two copies of the snopek prefab in different lanes. Each
 * group sits under an anchor object at the path point that is turned toward the neighbouring
 * point, so the lane offsets follow the direction of the track.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cubes : MonoBehaviour {
	
	
	public GameObject SplineRoot;
	public GameObject snopek;
	public Material mat;
	private Transform[] trans;
	private MeshFilter snopekMesh;
	private MeshFilter meshF;
	int pointCount;
	/// <summary>
	/// This is the step between candidate path points; it must be positive, or the loop in
	/// CreateCubes never ends.
	/// </summary>
	public int d=4;
	
	// Use this for initialization
	void Start () {
		trans = GetTransforms();
		CreateCubes();
		pointCount=0;
	}
	
	void Update () {
	}
	
	void CreateCubes(){
		System.Random random = new System.Random();
		int i=5;
		while(i < trans.Length){
			// Next(3) gives 0, 1 or 2: 0 leaves the point empty, 1 places one cube and 2 places
			// two.
			int r = random.Next(3);
			if(r>=1){
				float x = 0;
				float x2 = 0;
				int s = random.Next(4);
				int s2 = random.Next(4);
				// Redrawing s2 until it differs from s keeps two cubes out of the same lane; for
				// example, s=1, s2=1 is redrawn until s2 is 0, 2 or 3.
				while(s==s2){
					s2 = random.Next(4);
				}
				switch (s) {
					case 0: 
						x = -75;
						break;
					case 1: 
						x = -25;
						break;
					case 2: 
						x = 25;
						break;
					case 3: 
						x = 75;
						break;
				}
				if(r==2){
					switch (s2) {
						case 0: 
							x2 = -75;
							break;
						case 1: 
							x2 = -25;
							break;
						case 2: 
							x2 = 25;
							break;
						case 3: 
							x2 = 75;
							break;
					}
				}
				GameObject o1 = new GameObject();
				o1.name = "point"+pointCount;
				pointCount++;
				o1.transform.position = trans[i].position;
				// Most anchors face the previous point; the last one faces point 0 instead.
				if(i<trans.Length-1)
					o1.transform.LookAt(trans[i-1].position);
				else
					o1.transform.LookAt(trans[0].position);
				o1.transform.parent=this.transform;
				GameObject o2 = (GameObject)Instantiate(snopek);
				o2.name = "cube1";
				o2.transform.position = o1.transform.position;
				o2.transform.parent = o1.transform;
				o2.transform.localRotation = Quaternion.identity;
				// A local x of -75, -25, 25 or 75 picks the lane across the track, and y 7.5 lifts
				// the cube. Identity local rotation aligns it with the anchor.
				o2.transform.localPosition = new Vector3(x,7.5f,0);				
				if(r==2){
					GameObject o3 = (GameObject)Instantiate(snopek);
					o3.name = "cube2";
					o3.transform.position = o1.transform.position;
					o3.transform.parent = o1.transform;
					o3.transform.localRotation = Quaternion.identity;
					o3.transform.localPosition = new Vector3(x2,7.5f,0);
				}
				
			}
			i+=d;
		}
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
