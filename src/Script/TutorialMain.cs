/*
 * Drives a five-step tutorial by showing and hiding cloud objects as the hero meets each goal.
 * Step 1 waits for the first key object to be destroyed, and step 2 waits for the hero to move and
 * jump. Steps 3 and 4 wait on a shared timer that ArrowMass arms. Step 5 loads the main menu once
 * the timer runs out.
 */
using UnityEngine;

public class TutorialMain : MonoBehaviour {

public GameObject[] clouds;
public GameObject[] keys;

private int step;
private int jumped;
private int moved;

private float timer;

private Vector3 startedPos;



public void Start () {

// Such a large negative start keeps the timer from reaching zero on its own, so steps 3 and 4 wait
// until ArrowMass sets a short countdown.
timer = -99999;
step = 1;
startedPos = GameObject.Find("Hero").transform.position;

clouds[1].active = false;
clouds[2].active = false;
clouds[3].active = false;
clouds[4].active = false;
clouds[5].active = false;
clouds[6].active = false;



}


public void Update () {


// Keeps the hero at x = 15 or to its right.
if (GameObject.Find("Hero").transform.position.x < 15) {
    var heroPos = GameObject.Find("Hero").transform.position;
    heroPos.x = 15;
    GameObject.Find("Hero").transform.position = heroPos;
}

// Unity's equality check reads a destroyed object as null, so this fires once keys[0] has been
// destroyed.
if (step == 1 && keys[0] == null) 
{
    clouds[0].active = false;
    clouds[1].active = true;
    step += 1;
    clouds[7].active = false;
    GameObject.Find("Hero").GetComponent<Controllers>().stopMove = false;
    
}


if (step == 2)
{

    if (GameObject.Find("Hero").transform.position.y > 1) jumped = 1;
    // Any change from the start position sets this, so a jump alone also counts as moving.
    if (startedPos != GameObject.Find("Hero").transform.position) moved = 1;
    
    if (moved == 1 && jumped == 1) 
    {
    var ownPos = transform.position;
    ownPos.x = 200;
    transform.position = ownPos;
    clouds[1].active = false;
    clouds[2].active = true;
    step += 1;
    
    clouds[5].active = true;

        GameObject.Find("Hero").GetComponent<Controllers>().stopMove = true;
        GameObject.Find("Hero").GetComponent<Controllers>().stopAttack = true;
    }
   
    
}


if (step == 3) 
{

    // Counts up from the value ArrowMass set; for example, from -3 the step ends after about three
    // seconds.
    timer += Time.deltaTime;
    if (timer > 0)
    {
        clouds[2].active = false;
        clouds[3].active = true;
        step += 1;
        timer = -99999;
        var ownPos2 = transform.position;
        ownPos2.x = 100;
        transform.position = ownPos2;
        GameObject.Find("_GameSystem").BroadcastMessage("ReceiveGold", 100);
        
        clouds[5].active = false;
        clouds[6].active = true;
        
    }
    
}

if (step == 4) 
{

    timer += Time.deltaTime;
    if (timer > 0)
    {
        clouds[3].active = false;
        clouds[4].active = true;
        step += 1;
        // Leaves ten seconds before step 5 loads the main menu.
        timer = -10;
        GameObject.Find("Hero").GetComponent<Controllers>().stopMove = false;
        GameObject.Find("Hero").GetComponent<Controllers>().stopAttack = false;
        clouds[6].active = false;
    }
    
}

if (step == 5)
{
timer += Time.deltaTime;
if (timer > 0) Application.LoadLevel("MainMenu");
}


}

public void ArrowMass () {

    // Calls in other steps leave the timer untouched.
    if (step == 3) timer = -3;
    if (step == 4) timer = -5;

}

}
