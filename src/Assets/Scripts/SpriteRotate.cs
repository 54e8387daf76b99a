/*
 * Holds five GameObject references set in the inspector; Start, Update and Main have empty bodies,
 * so it changes nothing at runtime.
 */
using UnityEngine;

[System.Serializable]
public class SpriteRotate : MonoBehaviour {

	public GameObject FOOTs;
	public GameObject FOOTbs;
	public GameObject BODYs;
	public GameObject HEADs;
	public GameObject HATs;
	
	public virtual void Start () {
	}

	public virtual void Update () {
	}

	public virtual void Main () {
	}
	
}
