/*
 * Slides a level banner across the camera view. It parents itself to the main camera, starts at
 * local x -15, and Update moves it right until x reaches 15. On first passing -1 it snaps there
 * and crawls for 2 seconds. Refresh rewinds it for reuse.
 */
using UnityEngine;

[System.Serializable]
public class text_newlevel : MonoBehaviour {

	public float a, b; public float speed;

	int trig; float paus;

	GameObject textBack;

	/// <summary>
	/// Keeps the bg_text_level child so SetText fills both text meshes.
	/// </summary>
	public virtual void Awake () { foreach (Transform t in transform) if(t.name=="bg_text_level") textBack = t.gameObject; }

	public virtual void Start () {
		transform.parent = Camera.main.transform;
		transform.localPosition = new Vector3(0f, 1.5f, 6);
		// These override any inspector values for a and b.
		a=-15; b=15;
		Vector3 pos = transform.localPosition; pos.x = a; transform.localPosition = pos;
	}
	
	public virtual void SetText (string txt) {
		((TextMesh)GetComponent(typeof(TextMesh))).text = txt;
		((TextMesh)textBack.GetComponent(typeof(TextMesh))).text = txt;
	}

	public virtual void Update () {
		if(transform.localPosition.x < b) Move();
	}

	public virtual void Move () {
		paus-=Time.deltaTime;
		
		Vector3 pos = transform.localPosition;
		if(paus<=0)pos.x += speed*Time.deltaTime; //normal speed
		else pos.x += 0.5f*Time.deltaTime; //slowest speed
		transform.localPosition = pos;
		
		if(transform.localPosition.x>-1 && trig==0) {trig=1; pos = transform.localPosition; pos.x = -1; transform.localPosition = pos;paus=2;}
	}

	public virtual void Refresh () {
		Vector3 pos = transform.localPosition; pos.x = a; transform.localPosition = pos;
		trig=0;paus=0;
	}

	public virtual void Main () {
	}
	
}
