/*
 * Spawns the first configured ability prefab and runs its cooldown label. StartAbility drops the
 * label to y 0, starts the timer and renames the label's parent "b_ability_off". Update counts
 * down, showing whole seconds, then lifts the label to y 100 and restores "b_ability". Main must
 * find the label before either runs.
 */
using UnityEngine;

[System.Serializable]
public class Ability : MonoBehaviour {
	public GameObject[] abilities;
	public float[] abilitiesCooldown;

	GameObject currentAbil;
	float currentAbilCd;

	GameObject t_ability_cd;
	float timer;

	public virtual void Start () {
		currentAbil = abilities[0];
		
		currentAbilCd = abilitiesCooldown[0];
	}

	public virtual void StartAbility () {
		GameObject r = Instantiate (currentAbil, Camera.main.transform.position, currentAbil.transform.rotation);
		// The spawn point is the camera, flattened to z 0; the copy is removed after 5 seconds.
		Vector3 pos = r.transform.position; pos.z=0; r.transform.position = pos; Destroy(r.gameObject, 5);

		Vector3 cdPos = t_ability_cd.transform.localPosition; cdPos.y = 0; t_ability_cd.transform.localPosition = cdPos;
		timer=currentAbilCd;
		
		t_ability_cd.transform.parent.name = "b_ability_off";
	}

	public virtual void Update () {
		if(timer>0) {
			timer-=Time.deltaTime;
			((TextMesh)t_ability_cd.GetComponent(typeof(TextMesh))).text = Mathf.Round(timer)+"";
		}
		else {
			Vector3 cdPos = t_ability_cd.transform.localPosition; cdPos.y = 100; t_ability_cd.transform.localPosition = cdPos;

			t_ability_cd.transform.parent.name = "b_ability";
		}
	}

	public virtual void Main () {
		t_ability_cd = GameObject.Find("t_ability_cd");
	}
}
