/*
 * Once below y 0, this component is replaced with OnCannonBall, which receives the stored damage
 * through SetDmg.
 */
using UnityEngine;

[System.Serializable]
public class CannonballWhenFly : MonoBehaviour
{
    float dmg;
    
	public void Start()
	{

	}
	
	public void Update() {
		if (transform.position.y < 0){
		gameObject.AddComponent(typeof(OnCannonBall));
		BroadcastMessage("SetDmg",dmg);
		Destroy(this);}
	}
	
    public void SetDmg(float dm){dmg = dm;}
    
	public void Main(){}
}
