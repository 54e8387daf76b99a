/*
 * Keeps the player's gold, shown in the t_gold text mesh, tracks in FirstGo the object furthest
 * along x, and runs GUI actions chosen by button name. Purchases spend gold through ReceiveGold,
 * which also refreshes the display.
 */
using UnityEngine;

public class SystemGame : MonoBehaviour {

public GameObject FirstGo;

public GameObject hunter;
public GameObject guard;
public GameObject cannon;

private int gold;



public void Start () {

gold = 0;

// Starting gold is 0 plus bonuses stored as PlayerPrefs flags: 150, 100, or 250 if both flags are
// 1.
if (PlayerPrefs.GetInt("start150") == 1) gold += 150;
if (PlayerPrefs.GetInt("watch100") == 1) gold += 100;

PlayerPrefs.SetInt("revive", 1);


GameObject.Find("t_gold").GetComponent<TextMesh>().text = gold+"";

}


public void CheckFirst(GameObject go)
{

// A null or "dead" leader is replaced first; the x test then swaps in go only when it is further
// right.
if (FirstGo == null || FirstGo.name == "dead") FirstGo = go;
if (go.transform.position.x > FirstGo.transform.position.x) FirstGo = go;

}


public void ReceiveGold(int gld)
{
gold += gld;
GameObject.Find("t_gold").GetComponent<TextMesh>().text = gold+"";
}


public void ButtonPress(GameObject btn)
{

GetComponent<AudioSource>().Play();

btn.AddComponent(typeof(ButtonClickEffect));


if (btn.name == "b_ability") GameObject.Find("Ability").BroadcastMessage("StartAbility");
if (btn.name == "b_pause") {
    var pos = GameObject.Find("GUI_Buttons").transform.localPosition;
    pos.x = 100;
    GameObject.Find("GUI_Buttons").transform.localPosition = pos;
    // Pausing slides the button panel to x 100 and stops time; b_play reverses both.
    Time.timeScale = 0.0f;

}

if (btn.name == "b_play") {
    var pos2 = GameObject.Find("GUI_Buttons").transform.localPosition;
    pos2.x = 0;
    GameObject.Find("GUI_Buttons").transform.localPosition = pos2;
    Time.timeScale = 1;
}
if (btn.name == "b_menu") Application.LoadLevel("MainMenu");

// The price is checked before ReceiveGold subtracts it, so a purchase never takes gold below zero.
if (btn.name == "b_hunter" && gold >= 100) {
ReceiveGold(-100);
Instantiate(hunter, new Vector3(41, 0, 0), hunter.transform.rotation);
}

if (btn.name == "b_guard" && gold >= 150) {
ReceiveGold(-150);
Instantiate(guard, new Vector3(Random.Range(38.1f, 45.1f), 13, 0), guard.transform.rotation);
}

if (btn.name == "b_cannon" && gold >= 250) {
ReceiveGold(-250);
Instantiate(cannon, new Vector3(Random.Range(34.1f, 39.1f), 11, 0), cannon.transform.rotation);
}

if (btn.name == "b_camera") Camera.main.BroadcastMessage("SetZoom");

if (btn.name == "b_revive") GameObject.Find("ADS").SendMessage("RewardShow");

}






}
