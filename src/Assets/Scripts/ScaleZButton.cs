/*
 * Pulses the object's uniform scale between (1 - size) and (1 + size) times its starting x scale,
 * at speed units per second, after a random start delay so several copies drift out of step. With
 * defaults and a starting scale of 1, it swings from 0.95 to 1.05.
 */
using UnityEngine;

[System.Serializable]
public class ScaleZButton : MonoBehaviour {

	public float size; //measured in %, from 0 to 100
	public float speed; //speed size

	float xs;
	
	float timer; int side;

	public virtual void Awake () {
		xs = transform.localScale.x;
		// Zero means unset in the inspector, so defaults of 5% and 0.2 apply.
		if(size==0) size = 5; if(speed==0) speed = 0.2f;
		size/=100;
		timer = Random.Range(0,1f);
	}
	
	public virtual void Update () {
		if(timer<0){
			float x = transform.localScale.x;
			// Direction flips only after a bound is crossed, so the scale can overshoot by about
			// one frame's step.
			if(x>xs*(1+size)) side=1-side;
			if(x<xs*(1-size)) side=1-side;
			if(side==0) transform.localScale = new Vector3(x+Time.deltaTime*speed, x+Time.deltaTime*speed, x+Time.deltaTime*speed);
			else transform.localScale = new Vector3(x-Time.deltaTime*speed, x-Time.deltaTime*speed, x-Time.deltaTime*speed);
		} else timer-=Time.deltaTime;

	}

	public virtual void Main () {
	}
}
