/*
 * Makes a TextMesh drift up at 5 units per second and fade by one alpha per second until it is
 * destroyed after one second.
 */
using UnityEngine;

[System.Serializable]
public class ArrowPadAbilka : MonoBehaviour
{

	public void Start()
	{
        Destroy(gameObject, 1);
	}
	
	public void Update() {		
        transform.Translate(Vector3.up * Time.deltaTime * 5);       
        Color color = (GetComponent(typeof(TextMesh)) as TextMesh).color;
        color.a = color.a - Time.deltaTime;
        (GetComponent(typeof(TextMesh)) as TextMesh).color = color;
    }
	
	public void Main(){}
}
