/*
 * DoBoom spawns the explosion effect here, plays the audio source on the object named "explosing",
 * and removes the effect after 3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class OnCannonBoom : MonoBehaviour {

	public GameObject boomEffect;

	public virtual void DoBoom () {
		GameObject r = Instantiate(boomEffect, transform.position, boomEffect.transform.rotation);
		GameObject.Find("explosing").GetComponent<AudioSource>().Play();

		Destroy(r.gameObject, 3);
	}

	public virtual void Main () {
	}

}
