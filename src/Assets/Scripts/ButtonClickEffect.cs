/*
 * Shrinks the object to 85% at start, then regrows every axis from its x scale at one unit per
 * second until it passes the original size, snaps to it and removes this component; from 1 that
 * takes 0.15 s.
 */
using UnityEngine;

[System.Serializable]
public class ButtonClickEffect : MonoBehaviour {

	float timer;
	float speed;
	float start_x;

	public virtual void Start () {
		start_x = transform.localScale.x;
		transform.localScale = transform.localScale*0.85f;
		speed = 1;
	}

	public virtual void Update () {
		float x = transform.localScale.x;

		timer+=Time.deltaTime;
		transform.localScale = new Vector3(x+Time.deltaTime*speed, x+Time.deltaTime*speed, x+Time.deltaTime*speed);
		if(transform.localScale.x > start_x) { 
			transform.localScale = new Vector3(start_x,start_x,start_x);
			Destroy(this);
		}
	}

	public virtual void Main () {
	}
	
}
