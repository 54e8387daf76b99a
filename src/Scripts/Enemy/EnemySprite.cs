using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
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
		shield_yes = UnityEngine.Random.Range(0, 2);
		if (((Array) HatSprite).Length > 0)
		{
			((SpriteRenderer) hat.GetComponent(typeof(SpriteRenderer))).sprite = HatSprite[UnityEngine.Random.Range(0, ((Array) HatSprite).Length)];
		}
		if (((Array) HeadSprite).Length > 0)
		{
			((SpriteRenderer) head.GetComponent(typeof(SpriteRenderer))).sprite = HeadSprite[UnityEngine.Random.Range(0, ((Array) HeadSprite).Length)];
		}
		if (((Array) BodySprite).Length > 0)
		{
			((SpriteRenderer) body.GetComponent(typeof(SpriteRenderer))).sprite = BodySprite[UnityEngine.Random.Range(0, ((Array) BodySprite).Length)];
		}
		if (((Array) WeaponSprite).Length > 0)
		{
			((SpriteRenderer) weapon.GetComponent(typeof(SpriteRenderer))).sprite = WeaponSprite[UnityEngine.Random.Range(0, ((Array) WeaponSprite).Length)];
		}
		if (((Array) HandSprite).Length > 0)
		{
			l = UnityEngine.Random.Range(0, ((Array) HandSprite).Length);
			((SpriteRenderer) hand1.GetComponent(typeof(SpriteRenderer))).sprite = HandSprite[l];
			((SpriteRenderer) hand2.GetComponent(typeof(SpriteRenderer))).sprite = HandSprite[l];
		}
		if (((Array) FootSprite).Length > 0)
		{
			l = UnityEngine.Random.Range(0, ((Array) FootSprite).Length);
			((SpriteRenderer) foot1.GetComponent(typeof(SpriteRenderer))).sprite = FootSprite[l];
			((SpriteRenderer) foot2.GetComponent(typeof(SpriteRenderer))).sprite = FootSprite[l];
		}
		if (shield_yes == 1)
		{
			GameObject shield = (GameObject) Instantiate(Shields[UnityEngine.Random.Range(0, ((Array) Shields).Length)], weapon.transform.position, weapon.transform.rotation);
			shield.transform.parent = weapon.transform.parent.transform;
			Destroy(weapon.gameObject);
		}
	}
	public virtual void Main()
	{
	}
	public EnemySprite() {}
}
