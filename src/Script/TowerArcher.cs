/*
 * Drives a tower that, every AtkSpeed seconds, launches a physics projectile toward the object
 * SystemGame stores in FirstGo. Main must have set systemgame before Update runs, since Update
 * reads FirstGo through it.
 */
using UnityEngine;

public class TowerArcher : MonoBehaviour {

public float dmg;
public float AtkSpeed;
public bool cannon;

private GameObject systemgame;

private GameObject enemy;

private float timerMove;
private float timerMoveDist;
private int Move;

private float timerJump;
private bool jumped;

private float timerAtk;
public GameObject w_arrow;



public void Main () {

systemgame = GameObject.Find("_GameSystem");

}



public void Start () {

timerJump = Random.Range(0, 25);

}



public void Update () {

    enemy = systemgame.GetComponent<SystemGame>().FirstGo;
    
float enemyX;
// With no target, an enemyX of -999 makes the horizontal distance very large.
if (enemy) enemyX = enemy.transform.position.x;
else enemyX = -999;



timerAtk += Time.deltaTime;
if (timerAtk > AtkSpeed) 
{


		Vector3 scale = transform.localScale;
		scale.x = -1;
		transform.localScale = scale;
    
    GameObject go = Instantiate(w_arrow, transform.position + new Vector3(0,1.2f,0), w_arrow.transform.rotation);
    Destroy(go.gameObject, 8);
		go.transform.localScale = new Vector3(1,1,1);

		
   
	float RandomPower = Random.Range(0.6f, 1.0f);
	float distance = (transform.position.x) - enemyX;
	float finalForce = (21 * RandomPower);

	// Example: distance 20 and RandomPower 1.0 give 190 - 5.4 - 0 plus an integer from -5 to 14,
	// so 179.6 to 198.6 degrees; weaker shots aim up to 20 degrees lower.
	float angle = 190 - (distance * 0.27f) - (50-(RandomPower*50)) + Random.Range(-5, 15);
	var arrowAngles = go.transform.eulerAngles;
	arrowAngles.z = angle;
	go.transform.eulerAngles = arrowAngles;

		// This equals dmg times RandomPower, so arrow damage scales with launch strength;
		// cannonballs get the unscaled dmg.
		float DMG = (dmg/21*finalForce);
		
		
		if (DMG < 0) DMG *= -1;
		

		go.GetComponent<Rigidbody>().useGravity = true;

if (cannon) {
    go.AddComponent(typeof(OnCannonBall));
		go.BroadcastMessage("SetDmg", dmg);		
} else {
go.AddComponent(typeof(Arrow));
		go.BroadcastMessage("SetDmg", DMG);		
}


GameObject.Find("cannon_shot").GetComponent<AudioSource>().Play();
		go.GetComponent<Rigidbody>().AddForce(go.transform.TransformDirection(Vector3.right)*finalForce, ForceMode.Impulse);
    
    
    
    // A small random offset staggers the next shot time.
    timerAtk = 0 + Random.Range(-0.1f, 0.1f);
    
    
}


// Outside 10 to 65 units from the target, Move is set and timerMoveDist gets a random value from
// 0.5 to 2.
if (transform.position.x - enemyX < 10) {
Move = 1;
timerMoveDist = Random.Range(0.5f, 2f);
}

if (transform.position.x - enemyX > 65) {
Move = -1;
timerMoveDist = Random.Range(0.5f, 2f);
}




}

}
