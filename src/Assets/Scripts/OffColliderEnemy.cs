/*
 * Watches the linked enemy's hp; once it is zero or below, retags this object "Player" and removes
 * the watcher.
 */
using UnityEngine;

[System.Serializable]
public class OffColliderEnemy : MonoBehaviour {
	public GameObject mainEn;
	
	public virtual void Update () {
		if(((Enemy)mainEn.GetComponent(typeof(Enemy))).hp<=0) { gameObject.tag="Player"; Destroy(this); }
	}

	public virtual void Main () {
	}
	
}
