/*
 * Copies the inspector SortingOrder to this object's renderer once at start.
 */
using UnityEngine;

[System.Serializable]
public class OnTextLayer : MonoBehaviour {
	public int SortingOrder;

	public virtual void Start () {
		GetComponent<Renderer>().sortingOrder = SortingOrder;
	}
	
	public virtual void Main () {
	}
}
