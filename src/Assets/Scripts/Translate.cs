/*
 * Once at start, sets this TextMesh to Rus when the system language is Russian, otherwise to Eng.
 */
using UnityEngine;

[System.Serializable]
public class Translate : MonoBehaviour {

	public string Rus, Eng;

	public virtual void Start () {
		// Adding "" turns the language enum into its name for the comparison.
		if(Application.systemLanguage+""=="Russian") ((TextMesh)GetComponent(typeof(TextMesh))).text = Rus;
		else ((TextMesh)GetComponent(typeof(TextMesh))).text = Eng;
	}

	public virtual void Main () {
	}

	

	
}
