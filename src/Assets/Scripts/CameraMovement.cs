/*
 * Moves the camera toward the hero while one is set; with none, it pauses time, shows death_bg and
 * forwards clicks on Button colliders to _GameSystem. When Revive reaches y 1, the level restarts
 * and newhero becomes the followed hero.
 */
using UnityEngine;

[System.Serializable]
public class CameraMovement : MonoBehaviour
{	
    public GameObject newhero;
	GameObject hero;
	float timer;
	
	public void Start()
	{
         newhero.active = false;
		// GetInt returns 0 for a missing key, so the first run starts at zoom step 2 (z -23).
		if (PlayerPrefs.GetInt("zoom")==0)PlayerPrefs.SetInt("zoom",2);
		CameraZoom();
	}
    
    public void Update()
    {
        timer +=  Time.deltaTime;
        // Following starts only after 3 seconds, and timer is never reset.
        if (hero){if (timer > 3){if (!hero)hero = GameObject.Find("triger");
        Vector3 pos = transform.position;
        // Moves 2% of the gap per frame toward hero x minus 1, e.g. camera 10 and hero 0 give 10 -
        // 11*0.02 = 9.78.
        pos.x = transform.position.x -(transform.position.x - hero.transform.position.x+1)*0.02f;
        transform.position = pos;
        // Uses the same easing at 1% toward a point 9.5 above the hero.
        pos.y = transform.position.y -(transform.position.y - hero.transform.position.y-9.5f)*0.01f;
        transform.position = pos;
        if (transform.position.x>20){pos.x = 20;transform.position = pos;}
        if (transform.position.x<-90){pos.x = -90;transform.position = pos;}
        if (transform.position.y<6){pos.y = 6;transform.position = pos;}
        }}else{
        Vector3 camPos = transform.position;
        camPos.x = 6.5f;
        transform.position = camPos;
        Vector3 bgPos = GameObject.Find("death_bg").transform.localPosition;
        bgPos.x = 0;
        GameObject.Find("death_bg").transform.localPosition = bgPos;
        // Freezes scaled time, but Update still runs, so clicks keep working.
        Time.timeScale = 0;
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            // Only colliders tagged Button within 100 units get ButtonPress, which receives the
            // hit object.
            if ( Physics.Raycast(ray, out hit, 100) && hit.collider.tag == "Button"){
                GameObject.Find("_GameSystem").BroadcastMessage("ButtonPress",hit.collider.gameObject);
            }
        }}
        // Runs with or without a hero; setting Revive back to 0 below stops it from firing again.
        if (GameObject.Find("Revive").transform.position.y == 1){
        Time.timeScale = 1;
        GameObject.Find("MainGameRespawn").BroadcastMessage("RestartLevel");
        Vector3 hiddenBgPos = GameObject.Find("death_bg").transform.localPosition;
        hiddenBgPos.x = 990;
        GameObject.Find("death_bg").transform.localPosition = hiddenBgPos;
        Vector3 revivePos = GameObject.Find("Revive").transform.position;
        revivePos.y = 0;
        GameObject.Find("Revive").transform.position = revivePos;
        Vector3 textPos = GameObject.Find("text_afterdead").transform.localPosition;
        textPos.x = 0;
        GameObject.Find("text_afterdead").transform.localPosition = textPos;
        ReviveHero();
        }
    }
    
	/// <summary>
	/// Once hero is set, Update leaves the death branch on the next frame.
	/// </summary>
	public void ReviveHero(){
        newhero.active = true;
	    hero = newhero;
	}
    
    public void CameraZoom(){
        // Step 1 puts the camera nearest (z -18) with the label X3, and step 3 farthest (z -26)
        // with X1.
        if (PlayerPrefs.GetInt("zoom") == 1){Vector3 pos = transform.position; pos.z = -18; transform.position = pos;GameObject.Find("t_cam").GetComponent<TextMesh>().text = "X3";}
        if (PlayerPrefs.GetInt("zoom")==2){Vector3 pos = transform.position; pos.z = -23; transform.position = pos;GameObject.Find("t_cam").GetComponent<TextMesh>().text = "X2";}
        if (PlayerPrefs.GetInt("zoom")==3){Vector3 pos = transform.position; pos.z = -26; transform.position = pos;GameObject.Find("t_cam").GetComponent<TextMesh>().text = "X1";}
    }
    
    /// <summary>
    /// Cycles the steps 1, 2, 3 and back to 1, then applies the new step at once.
    /// </summary>
    public void SetZoom(){
        int zoom = PlayerPrefs.GetInt("zoom");
        zoom++;
        if (zoom > 3)zoom = 1;
        PlayerPrefs.SetInt("zoom",zoom);
        CameraZoom();
    }
    
	public void Main(){hero = GameObject.Find("Hero");}
}
