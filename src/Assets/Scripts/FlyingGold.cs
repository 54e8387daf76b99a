/*
 * Moves the object two levels above this one: it bobs between heights 19 and 16 while drifting
 * right, and pays out its gold when hit. Start pins that object at height 19 and sets the bounds.
 * Update runs the bob at 4 units per second. Hitted spawns an effect, destroys the object, adds to
 * the saved gold total and tells the game system.
 */
using UnityEngine;

[System.Serializable]
public class FlyingGold : MonoBehaviour {

	public GameObject gold_effect;
	public int gold;

	GameObject main;
	/// <summary>
	/// 0 while descending, 1 while rising; it flips at each bound.
	/// </summary>
	int trigY;
	float startY, finY;
	
	public virtual void Start () {
		main = gameObject.transform.parent.transform.parent.gameObject;
		Vector3 pos = main.transform.position; pos.y = 19; main.transform.position = pos;
		startY = main.transform.position.y; finY = startY-3;
	}
	
	public virtual void Update () {
		if(trigY==0) {
			main.transform.Translate(-Vector3.up*Time.deltaTime*4);
			if(main.transform.position.y < finY){ trigY=1; Vector3 pos = main.transform.position; pos.y = finY; main.transform.position = pos; }
		} else {
			main.transform.Translate(Vector3.up*Time.deltaTime*4);
			if(main.transform.position.y > startY) { trigY=0; Vector3 pos = main.transform.position; pos.y = startY; main.transform.position = pos; }
		}

		main.transform.Translate(Vector3.right*Time.deltaTime*7);
	}
	
	public virtual void Hitted (float dmg) {
		Instantiate(gold_effect, transform.position, gold_effect.transform.rotation);
		Destroy(main.gameObject);
		PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold")+gold);

		GameObject.Find("_GameSystem").BroadcastMessage("ReceiveGold", gold);
	}

	public virtual void Main () {
	}

}
