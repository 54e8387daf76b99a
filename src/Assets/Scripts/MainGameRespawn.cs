/*
 * Drives wave play. Start and every level change go through NewLevelParam, which sets the enemy
 * type, spawn gap, start delay and length for the current level, saves a new record and shows the
 * level title. Update adds frame time to three clocks: one schedules a flying gold pickup every 30
 * to 89 whole seconds, one spaces enemy spawns, and one measures the level. Main must fill Enemys
 * before the first spawn, since new enemies are parented to it.
 */
using UnityEngine;

[System.Serializable]
public class MainGameRespawn : MonoBehaviour {

	public GameObject EffTextLevel;
	public GameObject[] Enemy;
	int enemyNum;
	public GameObject flyingGold;

	float timer, timerGame, timerFlyGold;
	float timelevel, timelevelEnd;
	float rnd, respTime;
	int rndEnemy;
	GameObject Enemys;

	public virtual void Start () {
		// The int overload of Random.Range excludes the upper bound, so the delay is a whole
		// number from 30 to 89.
		timerFlyGold = Random.Range(30, 90);
		NewLevelParam();
	}
	
	public virtual void Update () {
		timer+=Time.deltaTime;
		timelevel+=Time.deltaTime;
		timerGame+=Time.deltaTime;
		
		// The next drop is measured from the current game time, so gaps never pile up after a long
		// frame.
		if(timerGame > timerFlyGold){ Instantiate(flyingGold, transform.position, flyingGold.transform.rotation); timerFlyGold=timerGame+Random.Range(30, 90); }

		//spawn enemys
		if(timelevel>0 && timer > rnd) {
			// Each level spawns exactly one prefab type, Enemy[enemyNum], so the array needs at
			// least 12 entries for level 45.
			rndEnemy = enemyNum;
			GameObject r = Instantiate (Enemy[rndEnemy], transform.position, Enemy[rndEnemy].transform.rotation);
			r.transform.parent = Enemys.transform;
			// Next gap is respTime plus or minus 0.2 s; for respTime 3.0 that is 2.8 to 3.2 s.
			rnd=Random.Range(respTime-0.2f, respTime+0.2f); 
			timer=0;
		}
		
		//new level
		if(timelevel>timelevelEnd)NewLevelParam ();

	}

	public virtual void RestartLevel () {
		// Clears every spawned enemy, then steps level back one so NewLevelParam re-enters the
		// same level with fresh timers.
		foreach (Transform r in GameObject.Find("Enemys").transform) {
			Destroy(r.gameObject);
		}
		level--;NewLevelParam ();
	}

	int level; //level num

	public virtual void NewLevelParam () { //creat new level, set param

		// Level starts at 0, so the first call sets up level 1. The saved record only ever rises.
		level++;
		string name=null;
		timelevel = 0;
		timelevelEnd = 9999;
		if(PlayerPrefs.GetInt("record")<level)PlayerPrefs.SetInt("record", level);

		// Each branch sets the title, start delay (negative timelevel), average spawn gap, length
		// in seconds and prefab index. Past 45 no branch matches: the title is empty, the last
		// respTime and enemyNum stay, and the level lasts 9999 s.
		if(level==1) {name = "HUMAN"; 
			timelevel=0; respTime = 3.0f; timelevelEnd=22; enemyNum=0;
		}
		if(level==2) {name = "HUMAN"; 
			timelevel=-3; respTime = 2.5f; timelevelEnd=22; enemyNum=1;
		}
		if(level==3) {name = "HUMAN"; 
			timelevel=-4; respTime = 1.8f; timelevelEnd=22; enemyNum=1;
		}
		if(level==4) {name = "HUMAN"; 
			timelevel=-4; respTime = 2.0f; timelevelEnd=22; enemyNum=2;
		}
		if(level==5) {name = "HUMAN"; 
			timelevel=-4; respTime = 1.3f; timelevelEnd=22; enemyNum=2;
		}
		if(level==6) {name = "LIZARD";
			timelevel=-3; respTime = 2.5f; timelevelEnd=17; enemyNum=3;
		}
		if(level==7) {name = "LIZARD";
			timelevel=-4; respTime = 2.1f; timelevelEnd=18; enemyNum=3;
		}
		if(level==8) {name = "LIZARD";
			timelevel=-4; respTime = 1.5f; timelevelEnd=19; enemyNum=3;
		}
		if(level==9) {name = "LIZARD";
			timelevel=-4; respTime = 1.2f; timelevelEnd=20; enemyNum=3;
		}
		if(level==10){name = "LIZARD";
			timelevel=-4; respTime = 1f; timelevelEnd=22; enemyNum=3;
		}
		if(level==11){name = "ZOMBIE";
			timelevel=-3; respTime = 4.0f; timelevelEnd=26; enemyNum=4;
		}
		if(level==12){name = "ZOMBIE";
			timelevel=-4; respTime = 3; timelevelEnd=25; enemyNum=4;
		}
		if(level==13){name = "ZOMBIE";
			timelevel=-4; respTime = 2; timelevelEnd=25; enemyNum=4;
		}
		if(level==14){name = "ZOMBIE";
			timelevel=-4; respTime = 2; timelevelEnd=24; enemyNum=4;
		}
		if(level==15){name = "ZOMBIE";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=4;
		}
		if(level==16){name = "SKELET";
			timelevel=-4; respTime = 2.1f; timelevelEnd=20; enemyNum=5;
		}
		if(level==17){name = "SKELET";
			timelevel=-4; respTime = 1.8f; timelevelEnd=21; enemyNum=5;
		}
		if(level==18){name = "SKELET";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=5;
		}
		if(level==19){name = "SKELET";
			timelevel=-4; respTime = 1.3f; timelevelEnd=22; enemyNum=5;
		}
		if(level==20){name = "SKELET";
			timelevel=-4; respTime = 1.1f; timelevelEnd=22; enemyNum=5;
		}
		if(level==21){name = "DEMON";
			timelevel=-4; respTime = 2.5f; timelevelEnd=20; enemyNum=6;
		}
		if(level==22){name = "DEMON";
			timelevel=-4; respTime = 2.0f; timelevelEnd=22; enemyNum=6;
		}
		if(level==23){name = "DEMON";
			timelevel=-4; respTime = 2.0f; timelevelEnd=22; enemyNum=6;
		}
		if(level==24){name = "DEMON";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=6;
		}
		if(level==25){name = "EPIC DEMON";
			timelevel=-4; respTime = 2.0f; timelevelEnd=22; enemyNum=7;
		}
		if(level==26){name = "EPIC DEMON";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=7;
		}
		if(level==27){name = "ELDER";
			timelevel=-4; respTime = 2.5f; timelevelEnd=22; enemyNum=8;
		}
		if(level==28){name = "ELDER";
			timelevel=-4; respTime = 2.2f; timelevelEnd=22; enemyNum=8;
		}
		if(level==29){name = "ELDER";
			timelevel=-4; respTime = 1.8f; timelevelEnd=22; enemyNum=8;
		}
		if(level==30){name = "ELDER";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=8;
		}
		if(level==31){name = "ELDER";
			timelevel=-4; respTime = 1.3f; timelevelEnd=22; enemyNum=8;
		}
		if(level==32){name = "GHOST";
			timelevel=-4; respTime = 2.7f; timelevelEnd=22; enemyNum=9;
		}
		if(level==33){name = "GHOST";
			timelevel=-4; respTime = 2.2f; timelevelEnd=22; enemyNum=9;
		}
		if(level==34){name = "GHOST";
			timelevel=-4; respTime = 2f; timelevelEnd=22; enemyNum=9;
		}
		if(level==35){name = "GHOST";
			timelevel=-4; respTime = 1.8f; timelevelEnd=22; enemyNum=9;
		}
		if(level==36){name = "GHOST";
			timelevel=-4; respTime = 1.4f; timelevelEnd=22; enemyNum=9;
		}
		if(level==37){name = "DEATH";
			timelevel=-4; respTime = 2.4f; timelevelEnd=22; enemyNum=10;
		}
		if(level==38){name = "DEATH";
			timelevel=-4; respTime = 2.1f; timelevelEnd=22; enemyNum=10;
		}
		if(level==39){name = "DEATH";
			timelevel=-4; respTime = 1.8f; timelevelEnd=22; enemyNum=10;
		}
		if(level==40){name = "DEATH";
			timelevel=-4; respTime = 1.5f; timelevelEnd=22; enemyNum=10;
		}
		if(level==41){name = "DEATH";
			timelevel=-4; respTime = 1.2f; timelevelEnd=22; enemyNum=10;
		}
		if(level==42){name = "LORD";
			// Level 42 starts without a pause and, with a 30 s gap inside a 20 s level, spawns
			// only its first enemy.
			timelevel=+0; respTime = 30; timelevelEnd=20; enemyNum=11;
		}
		if(level==43){name = "LORD";
			timelevel=-4; respTime = 15; timelevelEnd=25; enemyNum=11;
		}
		if(level==44){name = "LORD";
			timelevel=-4; respTime = 9; timelevelEnd=60; enemyNum=11;
		}
		if(level==45){name = "LORD";
			// The very long length makes this the final level in practice.
			timelevel=-4; respTime = 4; timelevelEnd=99999; enemyNum=11;
		}

		// The spawned title effect receives the text through SetText on it and its children; the
		// same text goes to the on-screen label t_levelcurrent.
		Instantiate(EffTextLevel, transform.position, EffTextLevel.transform.rotation).BroadcastMessage("SetText", name+" LEVEL "+level);

		((TextMesh)GameObject.Find("t_levelcurrent").GetComponent(typeof(TextMesh))).text = name+" LEVEL "+level;
		
		// Resets the gap so the new level's first spawn is not held back by the old one.
		rnd=0;

	}

	public virtual void Main () {
		// Update uses this cached reference; RestartLevel looks the object up again by name.
		Enemys = GameObject.Find("Enemys");
	}
}
