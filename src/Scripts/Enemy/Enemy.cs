/*
 * Moves an enemy rightward each frame unless it is stunned or halted, and reports it to the
 * game-system object every half second. When health reaches zero it plays death effects, pays out
 * gold and removes its own behaviour. Hitted lowers health and sets a short stun, which Update
 * counts down.
 */
using UnityEngine;

[System.Serializable]
public class Enemy : MonoBehaviour
{
	private GameObject @character;
	private GameObject @systemgame;
	public float @hp;
	public float @speed;
	public float @timer;
	public int @gold;
	public GameObject @gold_particle;
	public bool @lord;
	/// <summary>
	/// Stun countdown in seconds. Update subtracts frame time and allows movement only once it is
	/// below zero.
	/// </summary>
	private float @stanned;
	public bool @stopMove;
	public virtual void Start()
	{
		foreach (Transform j in this.transform)
		{
			if (j.name == "Character")
			{
				character = j.gameObject;
			}
		}
	}
	public virtual void Update()
	{
		stanned -= Time.deltaTime;
		timer += Time.deltaTime;
		// The timer resets to zero rather than subtracting 0.5, so a long frame still produces
		// just one broadcast.
		if (timer > 0.5f)
		{
			timer = 0;
			// systemgame is assigned only in Main, so Main must run before the first broadcast.
			systemgame.BroadcastMessage("CheckFirst", this.gameObject);
		}
		if (stanned < 0 && !stopMove)
		{
			this.transform.Translate(Vector3.right * Time.deltaTime * speed);
		}
		// Destroy(this) at the end removes only this component, so this death branch runs once
		// while the object lingers 3 seconds to scale down.
		if (hp <= 0)
		{
			if (!lord)
			{
				character.GetComponent<Animator>().SetBool("Death", true);
			}
			if (!lord)
			{
				character.GetComponent<Animator>().SetTrigger("DeathTr");
			}
			this.gameObject.AddComponent(typeof(ScaleDown));
			this.gameObject.layer = 9;
			Destroy(this.gameObject, 3);
			// Gold is added to the stored total as well as announced to the game system.
			PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + gold);
			GameObject.Find("_GameSystem").BroadcastMessage("ReceiveGold", gold);
			Instantiate(gold_particle, this.transform.position, gold_particle.transform.rotation);
			this.gameObject.name = "dead";
			GameObject.Find("enemy_death").GetComponent<AudioSource>().pitch = Random.Range(0.921f, 1.081f);
			GameObject.Find("enemy_death").GetComponent<AudioSource>().Play();
			Destroy(this);
		}
	}
	public virtual void Hitted(float dmg)
	{
		hp -= dmg;
		character.GetComponent<Animator>().SetTrigger("GetHit1");
		stanned = 0.3f;
	}
	public virtual void Main()
	{
		systemgame = GameObject.Find("_GameSystem");
	}
}
