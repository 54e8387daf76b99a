/*
 * Every two seconds spawns a copy of the human prefab at this position and removes each copy after
 * 25 seconds.
 */
using UnityEngine;

[System.Serializable]
public class RespMenu : MonoBehaviour {

	public GameObject human;

	float timer;

	public virtual void Start () {
	}
	
	public virtual void Update () {
		timer +=Time.deltaTime;
		if(timer > 2) { 
			timer=0; GameObject clon = Instantiate(human, transform.position, human.transform.rotation);
			Destroy(clon, 25);
		}
	}

	public virtual void Main () {
	}
	
}
