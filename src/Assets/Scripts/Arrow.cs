/*
 * Arrow projectile behaviour. Start keeps the last child as the sprite, schedules destruction
 * after 15 seconds, and, for ArrowPad, gives 100 damage and a gravity-driven launch. Update turns
 * the arrow along its velocity. The first trigger contact sticks the arrow to what it hit, removes
 * its physics, and, for Enemy-tagged colliders, sends rounded damage to an ancestor through
 * "Hitted" and spawns a coloured damage number. SetDmg must run before contact, as BotFriend does
 * by broadcast.
 */
using UnityEngine;

[System.Serializable]
public class Arrow : MonoBehaviour
{
    public GameObject arspr;
    float timer;
    float dmg=0;
    public int hitted = 0;
    public bool ArrowPad=false;
    
    
    public void Start()
    {
        // Each child overwrites arspr, so the last child is kept.
        foreach(Transform obj in transform){
				arspr=obj.gameObject;
			}
        
        Destroy(gameObject, 15);
        if (ArrowPad==true){
        (GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
        SetDmg(100);
        (GetComponent(typeof(Rigidbody)) as Rigidbody).AddForce(transform.TransformDirection(Vector3.right) * 20, ForceMode.Impulse);
        }
    }
    
    public void Update()
    {
        Vector3 scale = transform.localScale;
        scale.x = 1;
        transform.localScale = scale;
        // Time.deltaTime*993 is about 16 at 60 fps, and Slerp clamps that to 1, so the arrow snaps
        // to its flight direction every frame.
        transform.right      = Vector3.Slerp(transform.right, GetComponent<Rigidbody>().velocity.normalized, Time.deltaTime * 993);
        timer += Time.deltaTime;
        if (timer > 6)
        Destroy(gameObject);
    }
    
    public void OnTriggerEnter(Collider other)
    {
    GameObject.Find("arrow_hit").GetComponent<AudioSource>().Play();
        // Freezing and then removing the body and box collider leaves the arrow fixed where it
        // struck.
        GetComponent<Rigidbody>().isKinematic =true;
        Destroy( GetComponent<Rigidbody>() );
        Destroy( GetComponent<BoxCollider>() );
        transform.localScale  = transform.localScale *0.93f;
        (arspr.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder = -2;
        
        // Parenting makes the stuck arrow move with the object it hit.
        transform.parent = other.gameObject.transform;
        // hitted keeps damage from being applied twice.
        if (other.tag=="Enemy" && hitted==0){
        hitted = 1;
        // A body hit deals 30%, so dmg 100 gives 30.
        float Dmgs = dmg*0.3f;
        int IndexDmg = 0;
        GameObject who = other.transform.parent.transform.parent.gameObject;
        // "face" and "Target3" deal full damage with yellow text and use a receiver one level
        // higher. "head" deals 60% with cyan text.
        if (other.name == "face"){
            who = other.transform.parent.transform.parent.transform.parent.gameObject;
            Dmgs = dmg;
            IndexDmg = 1;
            }
        if (other.name == "head") {
        who = other.transform.parent.transform.parent.gameObject;
        Dmgs = dmg*0.6f;
        IndexDmg = 2;
        }
        if (other.name == "Target3"){
        who = other.transform.parent.transform.parent.transform.parent.gameObject;
        Dmgs = dmg;
        IndexDmg = 1;
        }
        
       
        // Ceil rounds up, so 28.2 is sent as 29.
        who.BroadcastMessage("Hitted",Mathf.Ceil(Dmgs));
        GameObject dmg_go = GameObject.Instantiate(GameObject.Find("DmgText"), transform.position, GameObject.Find("DmgText").transform.rotation);
        if (IndexDmg == 1)
        (dmg_go.GetComponent(typeof(TextMesh)) as TextMesh).color = new Color(1,1,0); 
        if (IndexDmg == 2)
        (dmg_go.GetComponent(typeof(TextMesh)) as TextMesh).color = new Color(0,1,1); 
        dmg_go.AddComponent(typeof(TextDmg));
        (dmg_go.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Ceil(Dmgs) + "";
        }
        // Only this component is removed. The object stays attached until its scheduled Destroy.
        Destroy(this);        
    }
    
    
    public void SetDmg(float dm){dmg = dm;}
    
	public void Main(){}
}
