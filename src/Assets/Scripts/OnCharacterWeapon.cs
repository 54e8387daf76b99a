/*
 * Picks the sprite from the saved "bow" value: bow n shows bows[n-1], and values below 1 show
 * bows[0].
 */
using UnityEngine;

[System.Serializable]
public class OnCharacterWeapon : MonoBehaviour {

	public Sprite[] bows;
	
	public virtual void Start () {
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = bows[System.Math.Max(PlayerPrefs.GetInt("bow"), 1)-1];
	}

	public virtual void Main () {
	}

}
