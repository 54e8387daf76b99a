/*
 * Allied archer. Each frame it targets SystemGame's FirstGo, wanders and jumps at random, and
 * fires arrows on an attack timer. Arrows are cloned from w_arrow, given an Arrow component and
 * damage via SetDmg, then launched by impulse. Distance rules override wandering to keep the bot
 * 10 to 65 units right of the target. Main must run before Update so that systemgame is set.
 */
using UnityEngine;

[System.Serializable]
public class BotFriend : MonoBehaviour
{	
	public GameObject HeroName;
	public GameObject character;
	public float Speed;
	public float dmg;
	public float AtkSpeed;
	private GameObject systemgame;
	private GameObject enemy;
	private float timerMove;
	private float timerMoveDist;
	private int Move;
	private float timerJump;
	private bool jumped;
	private float timerAtk;
	public GameObject w_arrow;
		
	public void Start()
	{
		// Detached so that the mirrored x scale used for facing does not mirror the name.
		HeroName.transform.parent = null;
		timerJump = Random.Range(0,25);
	}
	
	public void Update()
	{
		HeroName.transform.position = transform.position + new Vector3(0, 5, 0);
		enemy = (systemgame.GetComponent(typeof(SystemGame)) as SystemGame).FirstGo;
		float enemyX;
		// With no target, -999 makes the distance check below push the bot left.
		if (enemy)enemyX = enemy.transform.position.x; else enemyX = -999;
		timerMove -=  Time.deltaTime;
		timerMoveDist -=  Time.deltaTime;
		if (timerMove < 0){
			timerMove = Random.Range(0,4.5f);
			// The integer Random.Range excludes its maximum, so Move is -1, 0 or 1.
			Move =  Random.Range(-1,2);
			timerMoveDist = Random.Range(0.05f,2); 
		}
		if (timerMoveDist < 0){
			Move = 0;
		}
		timerJump -=  Time.deltaTime;
		if (timerJump < 0){
			// Jumps only when grounded. Setting y to 0.1 keeps the landing check below from firing
			// at once.
			if (!jumped){Vector3 jumpPos = transform.position; jumpPos.y = 0.1f; transform.position = jumpPos;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = (GetComponent(typeof(Rigidbody)) as Rigidbody).velocity * 0;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).AddForce(transform.TransformDirection(Vector3.up)*12, ForceMode.Impulse);
			jumped = true;}
			timerJump = Random.Range(0, 30);
		}
		// Dropping below y 0 counts as landing: clamp to the ground, disable gravity, stop.
		if (transform.position.y < 0){
			jumped = false;
			Vector3 groundPos = transform.position;
			groundPos.y = 0;
			transform.position = groundPos;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = false;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).velocity = (GetComponent(typeof(Rigidbody)) as Rigidbody).velocity * 0;
		}
		timerAtk +=  Time.deltaTime;
		if (timerAtk > AtkSpeed && enemy!=null && enemy.name!="dead"){
			Vector3 atkScale = transform.localScale;
			// Faces left while shooting.
			atkScale.x = -1;
			transform.localScale = atkScale;
			GameObject arrow = GameObject.Instantiate(w_arrow, transform.position+new Vector3(0,1.2f,0), w_arrow.transform.rotation);
            GameObject.Destroy(arrow.gameObject, 8);
			arrow.transform.localScale = new Vector3(1,1,1);
			float forcearrow = Random.Range(0.6f,1);
			float distance = transform.position.x - enemyX;
			float force = 21*forcearrow;
			// For distance 40 and forcearrow 0.8: 175-10.8-10 = 154.2, plus an integer from -5 to
			// 14.
			float angle = 175-distance*0.27f-((50-forcearrow*50))+Random.Range(-5,15);
			Vector3 arrowAngles = arrow.transform.eulerAngles;
			arrowAngles.z = angle;
			arrow.transform.eulerAngles = arrowAngles;
			// This equals dmg*forcearrow, so dmg 50 at 0.8 gives 40. A negative result is flipped
			// positive.
			float arrowDmg = dmg/21*force;
			if (arrowDmg<0)arrowDmg*=-1;
			(arrow.GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
			arrow.AddComponent(typeof(Arrow));
			arrow.BroadcastMessage("SetDmg",arrowDmg);
            GameObject.Find("arrow_fly").GetComponent<AudioSource>().Play();
			(arrow.GetComponent(typeof(Rigidbody)) as Rigidbody).AddForce(arrow.transform.TransformDirection(Vector3.right) * force, ForceMode.Impulse);
			// Starting the timer at ±0.5 varies the next shot's delay around AtkSpeed.
			timerAtk = 0 + Random.Range(-0.5f,0.5f);}
			
			
		// These checks run after the random choice, so they override it.
		if (transform.position.x-enemyX < 10){Move = 1; timerMoveDist = Random.Range(0.5f, 2);}
		if (transform.position.x-enemyX > 65){Move = -1; timerMoveDist = Random.Range(0.5f, 2);}
		if (Move!=0) transform.Translate(Vector3.right * Speed * Time.deltaTime * Move);
		// Move 0 also faces left.
		if (Move == 1){ Vector3 rightScale = transform.localScale; rightScale.x = 1; transform.localScale = rightScale;}else{Vector3 leftScale = transform.localScale; leftScale.x = -1; transform.localScale = leftScale;}
		if (Move == 0) character.GetComponent<Animator>().SetBool("Run", false); else character.GetComponent<Animator>().SetBool("Run", true);
	}
	
	/// <summary>
	/// Caches the _GameSystem object that Update reads FirstGo from.
	/// </summary>
	public void Main(){systemgame = GameObject.Find("_GameSystem");}
}
