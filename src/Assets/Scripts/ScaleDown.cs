/*
 * Moves the object down its own up axis at 0.65 units per second.
 */
using UnityEngine;

[System.Serializable]
public class ScaleDown : MonoBehaviour {

	public virtual void Start () {
	}
	
	public virtual void Update () {
		transform.Translate(Vector3.up * Time.deltaTime * -0.65f);
	}

	public virtual void Main () {
	}
	
}
