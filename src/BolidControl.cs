/*
 * Moves the craft between four lanes with the A/D or arrow keys, easing it toward the chosen lane
 * each frame, and keeps raising the maxEmission of three particle emitters by 50 at a time.
 */
using UnityEngine;
using System;
public class BolidControl : MonoBehaviour {
	
	public int pos;
	private Vector3[] positions;
	private Vector3 end;
	public GameObject particle1;
	public GameObject particle2;
	public GameObject particle3;
	private ParticleEmitter emiter1;
	private ParticleEmitter emiter2;
	private ParticleEmitter emiter3;
	private int emission1 = 50;
	private int emission2 = 50;
	private int emission3 = 50;
	private long time;
	private long time1;
	
	// Use this for initialization
	void Start () {
		emiter1 = particle1.GetComponent("ParticleEmitter") as ParticleEmitter;
		emiter2 = particle2.GetComponent("ParticleEmitter") as ParticleEmitter;
		emiter3 = particle3.GetComponent("ParticleEmitter") as ParticleEmitter;
		pos = 2;
		time = 0;
		positions = new Vector3[4];
		positions[0] = new Vector3(-1.5f,0.15f,0);
		positions[1] = new Vector3(-0.5f,0.15f,0);
		positions[2] = new Vector3(0.5f,0.15f,0);
		positions[3] = new Vector3(1.5f,0.15f,0);
		end = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
		System.DateTime t2 = DateTime.Now;
		// A DateTime tick is 100 ns, so 500000 ticks is 0.05 s; time1 starts at 0, so the first
		// frame always raises the emission.
		if(t2.Ticks-time1 > 500000){
			emission1+=50;
			emission2+=50;
			emission3+=50;
			emiter1.maxEmission=emission1;
			emiter2.maxEmission=emission2;
			emiter3.maxEmission=emission3;
			time1 = DateTime.Now.Ticks;
		}
		System.DateTime t1 = DateTime.Now;
		// 2500000 ticks is 0.25 s, so a held key shifts at most one lane per quarter second; the
		// timer resets only when the lane actually changes.
		if(t1.Ticks-time > 2500000){
			if(Input.GetKey("d") ||Input.GetKey(KeyCode.RightArrow)){
				if(pos<3){
					pos++;
					time = DateTime.Now.Ticks;
				}
			}
			if(Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow)){
				if(pos>0){
					pos--;
					time = DateTime.Now.Ticks;
				}
			}
		}
		end = positions[pos];
		// The factor 9*deltaTime closes about that fraction of the remaining gap each frame,
		// roughly 15% per frame at 60 fps.
		transform.localPosition = Vector3.Lerp(transform.localPosition, end, 9*Time.deltaTime);
	}
}
