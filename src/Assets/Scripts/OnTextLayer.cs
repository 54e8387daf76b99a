using UnityEngine;

[System.Serializable]
public class OnTextLayer : MonoBehaviour {
	public int SortingOrder;
	
	public virtual void Main () {
	}
}
