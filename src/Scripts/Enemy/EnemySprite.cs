/*
 * Randomises an enemy's look when it starts: each body part gets a random sprite from its array.
 * Both hands share one pick, as do both feet. Half the time the weapon is replaced by a random
 * shield.
 */
using UnityEngine;

[System.Serializable]
public class EnemySprite : MonoBehaviour
{
	public GameObject @hat;
	public GameObject @head;
	public GameObject @body;
	public GameObject @weapon;
	public GameObject @hand1;
	public GameObject @hand2;
	public GameObject @foot1;
	public GameObject @foot2;
	public Sprite[] @HatSprite;
	public Sprite[] @HeadSprite;
	public Sprite[] @BodySprite;
	public Sprite[] @WeaponSprite;
	public Sprite[] @HandSprite;
	public Sprite[] @FootSprite;
	public GameObject[] @Shields;
	private int @shield_yes;
	public virtual void Start()
	{
		int l;
		// Random.Range with int bounds excludes the upper bound, so this is 0 or 1, giving a 50%
		// shield chance.
		shield_yes = Random.Range(0, 2);
		// An empty array leaves that part's existing sprite untouched.
		if (HatSprite.Length > 0)
		{
			((SpriteRenderer) hat.GetComponent(typeof(SpriteRenderer))).sprite = HatSprite[Random.Range(0, HatSprite.Length)];
		}
		if (HeadSprite.Length > 0)
		{
			((SpriteRenderer) head.GetComponent(typeof(SpriteRenderer))).sprite = HeadSprite[Random.Range(0, HeadSprite.Length)];
		}
		if (BodySprite.Length > 0)
		{
			((SpriteRenderer) body.GetComponent(typeof(SpriteRenderer))).sprite = BodySprite[Random.Range(0, BodySprite.Length)];
		}
		if (WeaponSprite.Length > 0)
		{
			((SpriteRenderer) weapon.GetComponent(typeof(SpriteRenderer))).sprite = WeaponSprite[Random.Range(0, WeaponSprite.Length)];
		}
		if (HandSprite.Length > 0)
		{
			// One index serves both hands so the pair always matches; feet below work the same
			// way.
			l = Random.Range(0, HandSprite.Length);
			((SpriteRenderer) hand1.GetComponent(typeof(SpriteRenderer))).sprite = HandSprite[l];
			((SpriteRenderer) hand2.GetComponent(typeof(SpriteRenderer))).sprite = HandSprite[l];
		}
		if (FootSprite.Length > 0)
		{
			l = Random.Range(0, FootSprite.Length);
			((SpriteRenderer) foot1.GetComponent(typeof(SpriteRenderer))).sprite = FootSprite[l];
			((SpriteRenderer) foot2.GetComponent(typeof(SpriteRenderer))).sprite = FootSprite[l];
		}
		if (shield_yes == 1)
		{
			// Shields must be non-empty here, since Random.Range(0, 0) returns 0 and indexing it
			// would throw.
			GameObject shield = Instantiate(Shields[Random.Range(0, Shields.Length)], weapon.transform.position, weapon.transform.rotation);
			// The shield takes the weapon's parent and pose before the weapon is destroyed, so it
			// occupies the weapon's place.
			shield.transform.parent = weapon.transform.parent.transform;
			Destroy(weapon.gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
