/*
 * Runs a play session. Start caches scene components, then either restores a saved position or
 * resets the survival globals, and calls LoadLevel so GameSpace4 creates objects. While playing,
 * Update tops up bait counts each game hour and day. EndGame closes open views and stops play.
 */
using UnityEngine;
using UnityEngine.UI;




public class levels : MonoBehaviour {
	GameObject instance;
	public GameObject helic;
	public GameObject house;
	public GameObject house_plane1;
	public GameObject house_plane2;
	public GameObject helic_plane;
	public GameObject btnGUN;
	public Vector3[] house_pos;
	public Vector3 helic_pos;

	private Player pl;
	private GameSpace4 gs;
	private MouseLook ml;
	btn_main bt;
	UI_shooter ui;
	lng l;
	MsgSys msgS;
	string[] skybox = {
		"DawnDusk Skybox",
		"Eerie Skybox",
		"Overcast1 Skybox",
		"StarryNight Skybox",
		"Sunny2 Skybox",
		"Sunny3 Skybox"
	};
	
	float YPlane = -3.7f;
	public float playtime;
	public int hrad;
	int last_add_day;
	float last_add_hour;

	public int levlenght = 2000;

	public int morc0=30;
	public int motc0=50;
	public int opc0=20;
	public int malc0=10;


	void Start() {
		if(Global.gamelenght==0) Global.gamelenght = 1;
        if (Global.level == 0) Global.level = 1;

		// Four hundred per game-length unit, so a length of 3 gives 1200. A zero length is raised
		// to 1 first.
		hrad = Global.gamelenght * 400;
 		house_pos = new Vector3[1000];

		pl = FindObjectOfType<Player>();
		gs = FindObjectOfType<GameSpace4>();
        ml = FindObjectOfType<MouseLook>();
        bt = FindObjectOfType<btn_main>();
        msgS = FindObjectOfType<MsgSys>();
        l = FindObjectOfType<lng>();
        ui = FindObjectOfType<UI_shooter>();
        // A saved game is restored only if the Player object sits more than 100 units from the
        // origin on the x–z plane. Otherwise a new game starts.
        if (Global.loadSavedGame == 1 && CalcRad(GameObject.Find("Player")) > 1e2)
        {
            LoadSavedGame();
        }
        else
        {
            ResetVar();
        }
        LoadLevel();
        if (Global.SECOND_GUN == 1) btnGUN.SetActive(true);
	}


	public void LevelReset() {
		// DestroyImmediate removes Enemy and decor objects at once, so they are gone before a
		// following LoadLevel call.
		if(GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
			foreach (GameObject o in GameObject.FindGameObjectsWithTag("Enemy"))
					GameObject.DestroyImmediate(o);
		foreach (GameObject d in GameObject.FindGameObjectsWithTag("decor"))
					GameObject.DestroyImmediate(d);
	}

	public void LoadSkybox() {
        // Below PlayerPrefs level 3 the skybox is left alone. Index 3 sets light intensity 0,
        // indices 0 to 2 set 1, and indices 4 and 5 set 1.8.
        if (PlayerPrefs.GetInt("level") > 2) {
		int number = Random.Range(0,skybox.Length);
		
		if(number==3)
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 0;
		else if(number==0 || number==1 || number==3 || number==2)
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 1;
		else
			GameObject.Find("Directional light").GetComponent<Light>().intensity = 1.8f;
		
		Material skyb = Resources.Load("Skyboxes/"+skybox[number],typeof(Material)) as Material;
		
		RenderSettings.skybox= skyb;
        }
	}


	public void LoadSavedGame() {
		GameObject.Find("Player").transform.position = new Vector3(Global.POSX,Global.POSY,Global.POSZ);
		GameObject.Find("Player").transform.eulerAngles = new Vector3(0,75,0);
		// Keeps the ground plane at the same (-72, -66) x–z offset from the player that ResetVar
		// uses from the origin.
		GameObject.Find("Plane").transform.position = new Vector3(Global.POSX-72,YPlane,Global.POSZ-66);
		ResetGP();
		gs.PreInit();
		gs.Set(1);
	}


	public void ResetVar() {
		Global.GTIME_SEC = 8;
		// An hour already 5 or later is kept. Bait counts below are only raised to their starting
		// minimums, never lowered.
		if(Global.GTIME_HOUR<5) Global.GTIME_HOUR = 5;
		Global.GTIME_DAY = 1;
		Global.HUNGRY = 100;
		Global.COLD = 100;
		Global.HEALTH = 100;
		Global.MEAT = 0;
		Global.TREE = 40;
		Global.FISH = 0;
		// CLIP drops from 30 to 20 to 10 as diff rises. Any other diff keeps the previous BULLET
		// and CLIP.
		switch (Global.diff) {
			case 0 :
				Global.BULLET = 10;
				Global.CLIP = 30;
				break;
			case 1 :
				Global.BULLET = 10;
				Global.CLIP = 20;
				break;
			case 2 :
				Global.BULLET = 10;
				Global.CLIP = 10;
				break;
		}


		if(Global.OparishCnt<opc0) 	Global.OparishCnt =  opc0;
		if(Global.MotilCnt<motc0) 	Global.MotilCnt   = motc0;
		if(Global.MalekCnt<malc0)	Global.MalekCnt   = malc0;
		if(Global.MormishCnt<morc0)	Global.MormishCnt = morc0;
		if(Global.KukuruzaCnt<2)	Global.KukuruzaCnt = 2;


		Global.isBearEnemy = 1;
        Global.isWolfEnemy = 1;
        Global.isBoarEnemy = 1;
		house_pos = new Vector3[1000];
		// Records the plane position before it is moved further down.
		house_pos[0] = GameObject.Find("Plane").transform.position;
		helic_pos = new Vector3(0,0,0);
		GameObject.Find("Player").transform.position = new Vector3(0,YPlane+2,0);
		GameObject.Find("Player").transform.eulerAngles = new Vector3(0,75,0);
		GameObject.Find("Plane").transform.position = new Vector3(-72,YPlane,-66);
		ResetGP();
		FindObjectOfType<MsgSys>().Start();
		gs.PreInit();
		gs.Set(1);
	}


	

	public void ResetGP() {
		if(bt.pan_fishing.activeSelf) {
			FindObjectOfType<MouseLook>().HideHook();
			ml.HideRod();
			FindObjectOfType<MouseLook>().isWalking = true;
			FindObjectOfType<MouseLook>().WalkTime = 0;
			FindObjectOfType<MouseLook>().ClearFish();
			FindObjectOfType<FPSController>().enabled = true;
			FindObjectOfType<FPSInputController>().enabled = false;
			FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterController>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterMotor>().enabled = true;
		}
		if(pl.btn_build_sub.activeSelf) {
			FindObjectOfType<Player>().btn_build_sub.SetActive(false);
			FindObjectOfType<BuildManager>().enabled = false;
			FindObjectOfType<FPSInputControllerMobile>().enabled = true;
		}
		msgS.HideDamage();
	}

	public void LoadLevel() {
		Global.isPlaying = true;
		playtime = Time.time;

		gs.LoadObjCnt();
		gs.InitiateObj(2);
	}



	/// <summary>
	/// Horizontal distance from the origin, ignoring height. A position of (30, 5, 40) gives 50.
	/// </summary>
	public float CalcRad(GameObject obj) {
		Vector3 pp = obj.transform.position;
		return Mathf.Sqrt((Mathf.Abs(pp.x)*Mathf.Abs(pp.x)+Mathf.Abs(pp.z)*Mathf.Abs(pp.z)));
	}



	private void Update() {
		if(Global.isPlaying) {
			// With ENDLESS_BAIT on, a new hour refills every bait. Setting last_add_hour to hour
			// plus one means the next refill needs the hour to pass that value. It also keeps the
			// block below from running on the same frame.
			if(Global.GTIME_HOUR>last_add_hour && Global.ENDLESS_BAIT == 1) {
				last_add_hour = Global.GTIME_HOUR +1;
				Global.OparishCnt =  opc0;
				Global.MotilCnt   = motc0;
				Global.MalekCnt   = malc0;
				Global.MormishCnt = morc0;
				Global.KukuruzaCnt = 50;
			}

			if(Global.GTIME_HOUR>last_add_hour) {
				last_add_hour = Global.GTIME_HOUR +1;
				if(Global.OparishCnt<opc0) 	Global.OparishCnt++;
				if(Global.MotilCnt<motc0) 	Global.MotilCnt++;
			}

			if(Global.GTIME_DAY>last_add_day) {
				last_add_day = Global.GTIME_DAY;
				// Adds 5 and 2 while a count is below its start value, so 29 mormish becomes 34.
				if(Global.MormishCnt<morc0)	Global.MormishCnt+=5;
				if(Global.MalekCnt<malc0)	Global.MalekCnt+=2;
			}
		}
	}

	public void EndGame() {
		// Closes any active gun or fishing view through btn_main and disables mobile input.
		// Clearing isPlaying stops Update's bait refills.
		if(bt.gun1.activeSelf || bt.gun2.activeSelf) bt.ShowGun();
		if(bt.pan_fishing.activeSelf) bt.ShowFishing();
		ui.ShowResultMsg();
		FindObjectOfType<FPSInputControllerMobile>().enabled=false;
		Global.isPlaying=false;
	}
}
