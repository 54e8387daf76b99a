/*
 * Drives a projectile. It points along its velocity while above ground, and it is removed after 6
 * seconds, with a 15-second backstop. On dropping below y 0 it freezes, enables its sphere
 * collider and broadcasts DoBoom. An Enemy collider other than face or head gets rounded-up damage
 * sent to its root, along with a floating damage text. Any trigger contact destroys the
 * projectile.
 */
using UnityEngine;

[System.Serializable]
public class OnCannonBall : MonoBehaviour {

	float timer;
	float dmg;
	public int hitted;
	int boom;
	public bool ArrowPad=false;
	
	public virtual void Start () {
		Destroy (gameObject, 15); 
		// ArrowPad shots launch themselves: gravity on, damage fixed at 100, and an impulse of 20
		// along local right.
		if(ArrowPad) { 
			((Rigidbody)GetComponent(typeof(Rigidbody))).useGravity = true; 
			SetDmg(100);
			((Rigidbody)GetComponent(typeof(Rigidbody))).AddForce(transform.TransformDirection(Vector3.right) * 20,ForceMode.Impulse);
		}
	}

	public virtual void Update () {
		timer+=Time.deltaTime;
		if(timer>6)Destroy(gameObject); //delete projectile after 6 seconds

		//rotation
		if(transform.position.y>=0)transform.right = Vector3.Slerp(transform.right, GetComponent<Rigidbody>().velocity.normalized, Time.deltaTime*993);
		
		//boom
		if(transform.position.y<0 && boom==0) { boom=1;
			GetComponent<Rigidbody>().isKinematic=true;
			GetComponent<SphereCollider>().enabled=true;
			BroadcastMessage("DoBoom");
		}
	}

	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag=="Enemy" && other.name!="face" && other.name!="head"){
			float dm = dmg;
			int bonus_crit = 0;
			GameObject obj = other.transform.parent.transform.parent.gameObject;
			// Target3 colliders sit one level deeper, so the root is the great-grandparent, and
			// the text turns yellow.
			if(other.name=="Target3") { obj = other.transform.parent.transform.parent.transform.parent.gameObject; dm = dmg; bonus_crit = 1; }

			obj.BroadcastMessage("Hitted", Mathf.Ceil(dm));

			GameObject clon = Instantiate(GameObject.Find("DmgText"), obj.transform.position, GameObject.Find("DmgText").transform.rotation);
			if(bonus_crit==1)((TextMesh)clon.GetComponent(typeof(TextMesh))).color = new Color(1,1,0);
			if(bonus_crit==2)((TextMesh)clon.GetComponent(typeof(TextMesh))).color = new Color(0,1,1);
			clon.AddComponent(typeof(TextDmg));
			((TextMesh)clon.GetComponent(typeof(TextMesh))).text = Mathf.Ceil(dm)+"";
		}
		
		Destroy(GetComponent<Rigidbody>());
		Destroy(gameObject);

	}

	public virtual void SetDmg (float dm) {
		dmg=dm;
	}

	public virtual void Main () {
	}
	
}
