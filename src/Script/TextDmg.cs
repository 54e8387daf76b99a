/*
 * Rising text moves up five units per second and fades its alpha over the one second before it is
 * destroyed.
 */
using UnityEngine;

public class TextDmg : MonoBehaviour {



public void Start () {
	Destroy(gameObject, 1);
}


public void Update () {
transform.Translate(Vector3.up * Time.deltaTime * 5);

var col = GetComponent<TextMesh>().color;
col.a -= Time.deltaTime;
GetComponent<TextMesh>().color = col;
}

}
