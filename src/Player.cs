/*
 * Runs the player's survival loop each physics step: it plays a short start-up sound sequence and
 * occasional help sounds, refreshes the fishing leaderboard bars, then (while a round is playing)
 * ticks the clock once a second. Raycasts decide whether the player is sheltered; sheltered time
 * restores cold and drains hunger, otherwise the clock counts down toward the end of the level.
 * Health is copied from cold every step. A change of surface under the player switches which
 * action buttons show, and the HUD clock, money and fish counters are rewritten every step.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityStandardAssets.Characters.ThirdPerson;

public class Player : MonoBehaviour {
	public GameObject fish_go,btn_build_sub,btn_build,btn_fish,btn_hatchet,fish_gui;
	/// <summary>
	/// Hunger lost per one-second tick while sheltered; Start replaces it according to Global.diff.
	/// </summary>
	private float dhun=1f;
	private float dcol=1f;
	private float dtime=1f;


	
	private float hungry0=100f;
	/// <summary>
	/// Upper bound that cold is refilled to while sheltered.
	/// </summary>
	private float cold0=100f;
	
	/// <summary>
	/// Last label returned by WhatIsUnder; the button layout is rebuilt only when the label
	/// changes.
	/// </summary>
	public string surface;
	
	public enum game_type{no,walk,gun_walk,ice_walk,fishing,building};
	public game_type gt;
	
	public bool isHome;




	/// <summary>
	/// tme_cnt holds the Time.time of the last one-second tick; both the shelter probe and the
	/// clock step wait until a full second has passed since it.
	/// </summary>
	private float tme_cnt=0; private float cntr_cnt=0;
	
	public int max_tree=150;
	
	
	UI_shooter ui; GameSpace4 gs4; lng ln; FPSInputControllerMobile fps; btn_main btn; levels lvl;
	List<Mans> mans;

	private GameObject tree;
	private int cost;
	private float hold_pos;
	private bool debuggg=true;

	
	private Vector3 prev_pos;
	private Vector3 prev_pos_plane;
	private bool isset=false;

	
	public void Start()
	{
		ui = FindObjectOfType<UI_shooter>();
		gs4 = FindObjectOfType<GameSpace4>();
		ln = FindObjectOfType<lng>();
		fps = FindObjectOfType<FPSInputControllerMobile>();
		btn = FindObjectOfType<btn_main>();
		lvl = FindObjectOfType<levels>();
		 
		
		
		mans = new List<Mans>();
		
		SetManNames();
		
		
		prev_pos = transform.position;
		
		
		// Difficulty 0 to 2 picks the drain rates; any other value keeps the field defaults of 1.
		switch(Global.diff)
		{
		case 0: dhun=0.2f;dcol=0.1f;break;
		case 1: dhun=0.7f;dcol=0.4f;break;
		case 2: dhun=1.0f;dcol=0.8f;break;
			
		}

	}
	
	int snd_pik_cnt=0;

	/// <summary>
	/// Plays "pik" three times, each waiting for the previous one to finish, then "shoot" once,
	/// counting to 4 in snd_pik_cnt. Does nothing while the "Snd" preference is non-zero.
	/// </summary>
	public void StartSound()
	{
		

		if(PlayerPrefs.GetInt("Snd")==0){
						if(snd_pik_cnt==3 && !GameObject.Find("pik").GetComponent<AudioSource>().isPlaying) {GameObject.Find("shoot").GetComponent<AudioSource>().Play();snd_pik_cnt++;}
						if(snd_pik_cnt <3 && !GameObject.Find("pik").GetComponent<AudioSource>().isPlaying) {GameObject.Find("pik").GetComponent<AudioSource>().Play();snd_pik_cnt++;}
						
						
				}
						
	}

	float tt= 0;


	void FixedUpdate()
	{
		if(snd_pik_cnt<4)StartSound();

		// Resets the counter at exactly 0:04 on the game clock so the start-up sequence plays
		// again.
		if(Global.GTIME_SEC==4f && Global.GTIME_HOUR==0f &&  snd_pik_cnt==4){snd_pik_cnt=0;}
		
		if(snd_time < Time.time)
		{
			GameObject[] a = GameObject.FindGameObjectsWithTag("help");
			// The integer overload excludes the upper bound, so only the first two "help"-tagged
			// objects are ever picked, and at least two must exist.
			int i = Random.Range(0,2);

			a[i].GetComponent<AudioSource>().Play();
			
			// Next help sound comes 15 to 34 whole seconds after this clip ends.
			snd_time = Time.time + Random.Range(15,35) + a[i].GetComponent<AudioSource>().clip.length;
		}

		// tt gives the map key a one-second repeat delay.
		if(Input.GetKey(KeyCode.Y) && Time.time > tt){FindObjectOfType<wndmap>().onShow(); 
				tt=Time.time+1;
											}
		
		CalcWinner();
		
		
		
		if(Global.isPlaying && ui!=null && Global.HEALTH>0)
		{
			
			
			Vector3 v = transform.position;
			Vector3 vv;
			
			int r = 100;
			float xr,zr;
			float h=0;
			
			//Home
			if(tme_cnt+1 < Time.time){
				h=0;
				RaycastHit hit;
				int mask = 1 << 9;
				// Shelter probe, run only when standing on layer 9 within 10 units. For each of 24
				// directions (every 15°) and each layer 9 to 14, a horizontal hit within 100 adds
				// 4.16 and a hit straight up within 30 adds 50. A roof alone scores 24 × 50 =
				// 1200; walls on two layers give 2 × 24 × 4.16 = 199.68, just short of the 200
				// needed.
				if (Physics.Raycast(v, Vector3.down, out hit, 10, mask)) {
					for(int i=0; i<360;i+=15)
					{
						xr = Mathf.Sin(i*Mathf.PI/180)*r ;
						zr = Mathf.Cos(i*Mathf.PI/180)*r ;
						
						
						vv = new Vector3(v.x + xr , v.y  , v.z + zr) ;
						
						
						for(int ii=9; ii<15; ii++)
						{
							int layerMask = 1 << ii;
							if (Physics.Raycast(v, vv-v, out hit, r, layerMask)) {h+=4.16f;}
							if (Physics.Raycast(v, Vector3.up, out hit,30, layerMask)) {h+=50f;}
						}
					}
					
				}
				
				// isHome is only refreshed on tick steps; between ticks the previous result
				// stands.
				if(h>200) isHome=true;
				else isHome=false;
			}
			
			
			//HOME
			if(isHome && tme_cnt+1 < Time.time){
				// Runs on the same tick as the probe above, so it sees the fresh isHome; resetting
				// tme_cnt here also ends the tick for the walk branch.
				tme_cnt= Time.time;
				dtime=3f;
				
				// Sheltered time runs the clock forward 3 seconds per tick, carrying whole minutes
				// into hours and deriving the day from the hours.
				Global.GTIME_SEC+=dtime;
				Global.GTIME_HOUR+=(int)(Global.GTIME_SEC/60);
				Global.GTIME_SEC%=60;
				Global.GTIME_DAY=(int)(Global.GTIME_HOUR / 24);
				
				
				Global.POSX = transform.position.x;
				Global.POSY = transform.position.y;
				Global.POSZ = transform.position.z;	
							
				if(Global.COLD<cold0)Global.COLD+=1;
				if(Global.COLD>cold0)Global.COLD=cold0;
				
				Global.HUNGRY-=dhun;
				
			}
			//WALK
			else if(tme_cnt+1 < Time.time){
				tme_cnt= Time.time;
				dtime=1f;
				
				// Falling below y = -3 drives all three stats to -10.
				if(transform.position.y < -3) 
				{
					float yy= GetHeight(transform.position.x,transform.position.z);
					Global.HEALTH=-10;
					Global.HUNGRY=-10;
					Global.COLD=-10;
				}
				
				
				Global.POSX = transform.position.x;
				Global.POSY = transform.position.y;
				Global.POSZ = transform.position.z;
				
				
				Global.GTIME_SEC-=dtime;
				// On wrapping past zero seconds the hour drops; reaching hour -1 either holds the
				// clock at 0:03 while the camera animation plays, or ends the level through
				// lvl.EndGame.
				if(Global.GTIME_SEC==-1f)
				{
					Global.GTIME_SEC=59;
					Global.GTIME_HOUR--;
					
					//if play video
					if(GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying  && Global.GTIME_HOUR==-1){Global.GTIME_HOUR=0;Global.GTIME_SEC=3;}

					//if end game
					if(Global.GTIME_HOUR==-1 && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying ){
						lvl.EndGame();						
						Global.GTIME_HOUR = 0;
						
					}
				}
				
			}
			
			
			// Health is overwritten from cold on every step, so changes made to HEALTH elsewhere
			// last only until the next step.
			Global.HEALTH = Global.COLD; 
			
			
			if(WhatIsUnder()!=surface)
			{
				surface = WhatIsUnder();
				
				switch(surface)
				{	
				case "ice":	
					
					btn_build.SetActive(false);
					
					// Fishing controls appear on ice only while the gameplay window is open;
					// MouseLook.Start is called again here.
					if(ui.wndGamePlay.activeSelf)
					{
					fish_gui.SetActive(true); 
					btn_fish.SetActive(true);
					GetComponent<MouseLook>().Start();
					}
					
					
					break;
				case "terrain": 
					
					//GO HOME====================================
					if(ui.wndGamePlay.activeSelf ==false) {
						ui.wndGamePlay.SetActive(true);
						fps.enabled=true;
					}
					
					btn_build.SetActive(false);
					btn_build_sub.SetActive(false);
					btn_fish.SetActive(false);
					btn.pan_fishing.SetActive(false);
					
					
					break;
				case "planes": 
					
					//GO HOME====================================
					if(ui.wndGamePlay.activeSelf ==false) {
						ui.wndGamePlay.SetActive(true);
						fps.enabled=true;
					}
					btn_build.SetActive(false);
					btn_build_sub.SetActive(false);
					btn_fish.SetActive(false);
					btn.pan_fishing.SetActive(false);
					break;	
					
				case "BLayer":
					
					
					//GO HOME====================================
					if(ui.wndGamePlay.activeSelf ==false) {
						ui.wndGamePlay.SetActive(true);
					}
					
					btn_build.SetActive(true);
					btn_fish.SetActive(false);

					btn.pan_fishing.SetActive(false);
					break;
				default:  
					
					//GO HOME====================================
					if(ui.wndGamePlay.activeSelf ==false) {
						ui.wndGamePlay.SetActive(true);
					}
					
					btn_build.SetActive(false);
					btn_build_sub.SetActive(false);
					break;
					
				}
			}
			
			float hh = Global.GTIME_HOUR;
			float mm;
			// Seconds of 60 or more have whole minutes stripped for display, e.g. 75 shows as 15.
			if(Global.GTIME_SEC < 60) mm = Global.GTIME_SEC;
			else mm = Global.GTIME_SEC - (60* (int)(Global.GTIME_SEC/60));
			
			string strMin = "", strHour="" ;
			
			if(hh <10) strHour = "0"+(int)hh;else strHour = ""+(int)hh;
			if(mm<10) strMin = "0"+(int)mm; else strMin=""+(int)mm;
			
			
			GameObject.Find("time_v").GetComponent<UnityEngine.UI.Text>().text = strHour+":"+strMin+"";
			
			GameObject.Find("money_val").GetComponent<UnityEngine.UI.Text>().text = Global.MONEY.ToString() + "";
			
			GameObject.Find("wood_txt").GetComponent<UnityEngine.UI.Text>().text = Global.FISH.ToString();
			
		}

		
		
	}
	
	float snd_time=15f;
	
	
	/// <summary>
	/// Gives every "man" object a random name from entries 3 to 11 of row 12 of the language table.
	/// A draw is rejected if any man, this one included, already holds it, so the scene must not
	/// hold more men than there are distinct names, or the loop cannot end.
	/// </summary>
	public void SetManNames()
	{
		foreach(GameObject g in GameObject.FindGameObjectsWithTag("man"))
		{
			bool b=true;
			string s = "";
			
			while(b)
			{
				b=false;
				
				int c = Random.Range(3,12);
				s= ln.L.w[Global.LANGUAGE ,12,c];
				foreach(GameObject g2 in GameObject.FindGameObjectsWithTag("man"))
				{
					if(g2.GetComponent<man_fishing>().manname == s) b=true;
				}
				
			}
			
			g.GetComponent<man_fishing>().manname = s;	
		}
		
	}
	
	
	
	/// <summary>
	/// Builds a ranking list from every "man" plus the player, sorts it with Mans' own ordering,
	/// and sizes the leaderboard bars. The code reads indices 0 to 3, so the list must hold at
	/// least four entries. Index 3 is shown in column 1 and its fish mass is the scale for the
	/// other bars.
	/// </summary>
	public void CalcWinner()
	{
		mans = new List<Mans>();
		
		ln.L.w = FindObjectOfType<lng>().L.w;
		
		
		foreach(GameObject g in GameObject.FindGameObjectsWithTag("man"))
		{
			string s=string.Empty;
			
			// Men's names are cut to their first four letters in lower case; names of three
			// letters or fewer become empty.
			if(g.GetComponent<man_fishing>().manname.Length>3) s= g.GetComponent<man_fishing>().manname.Substring(0,4).ToLower();
			
			mans.Add(new Mans(s,g.GetComponent<man_fishing>().total_fishcnt,g.GetComponent<man_fishing>().fishmass));
		}
		
		// The player's entry uses the display name from row 12, entry 13, with MEAT scaled by 100,
		// e.g. 0.5 becomes 50.
		mans.Add(new Mans(ln.L.w[Global.LANGUAGE ,12,13],Global.FISH,(int)(Global.MEAT*100)));
		
		
		mans.Sort();
		
		
		GameObject.Find("meat_txt").GetComponent<UnityEngine.UI.Text>().text = ln.L.w[Global.LANGUAGE ,12,13].ToLower();

		// When the player is at index 3, the player's bar is full and the others are fractions of
		// the player's mass (divisor at least 1).
		if(mans[3].name==ln.L.w[Global.LANGUAGE ,12,13])
		{
			SetColdColumn("Cold_handle1",1,mans[2].fishmass/ Mathf.Max(1,Global.MEAT*100));
			SetColdColumn("Cold_handle2",2,mans[1].fishmass/ Mathf.Max(1,Global.MEAT*100));
			SetColdColumn("Cold_handle3",3,mans[0].fishmass/ Mathf.Max(1,Global.MEAT*100));
			SetColdColumn("fish_handler",0,1f);
			
			GameObject.Find("ColdText1").GetComponent<UnityEngine.UI.Text>().text = mans[2].name;
			GameObject.Find("ColdText2").GetComponent<UnityEngine.UI.Text>().text = mans[1].name;
			GameObject.Find("ColdText3").GetComponent<UnityEngine.UI.Text>().text = mans[0].name;
		}	
		else
		{
			if(mans[3].fishcnt==0)SetColdColumn("Cold_handle1",1,0);
			else SetColdColumn("Cold_handle1",1,1f);

			// Otherwise the player's bar is MEAT × 100 over the leader's mass, e.g. 50 / 200 =
			// 0.25. The three branches below fill columns 2 and 3 with the two men other than the
			// leader, depending on where the player sits.
			SetColdColumn("fish_handler",0,(Global.MEAT)*100/Mathf.Max(1,mans[3].fishmass));
			GameObject.Find("ColdText1").GetComponent<UnityEngine.UI.Text>().text = mans[3].name;
			
			if(mans[2].name==ln.L.w[Global.LANGUAGE ,12,13]){
				
				if(mans[3].fishcnt==0)
				{
					SetColdColumn("Cold_handle2",2,0);
					SetColdColumn("Cold_handle3",3,0);
				}
				else
				{
					SetColdColumn("Cold_handle2",2,mans[1].fishmass*1f/mans[3].fishmass);
					SetColdColumn("Cold_handle3",3,mans[0].fishmass*1f/mans[3].fishmass);
				}
				
				
				GameObject.Find("ColdText2").GetComponent<UnityEngine.UI.Text>().text = mans[1].name;
				GameObject.Find("ColdText3").GetComponent<UnityEngine.UI.Text>().text = mans[0].name;
			}
			if(mans[1].name==ln.L.w[Global.LANGUAGE ,12,13]) {
				if(mans[3].fishcnt==0)
				{
					SetColdColumn("Cold_handle2",2,0);
					SetColdColumn("Cold_handle3",3,0);
				}
				else
				{ 	SetColdColumn("Cold_handle2",2,mans[2].fishmass*1f/mans[3].fishmass); 
					SetColdColumn("Cold_handle3",3,mans[0].fishmass*1f/mans[3].fishmass);
				}
				
				GameObject.Find("ColdText2").GetComponent<UnityEngine.UI.Text>().text = mans[2].name;
				GameObject.Find("ColdText3").GetComponent<UnityEngine.UI.Text>().text = mans[0].name;
				
			}
			
			if(mans[0].name==ln.L.w[Global.LANGUAGE ,12,13]){
				if(mans[3].fishcnt==0)
				{
					SetColdColumn("Cold_handle2",2,0);
					SetColdColumn("Cold_handle3",3,0);
				}
				else
				{
					SetColdColumn("Cold_handle2",2,mans[2].fishmass*1f/mans[3].fishmass);
					SetColdColumn("Cold_handle3",3,mans[1].fishmass*1f/mans[3].fishmass);
				}
				GameObject.Find("ColdText2").GetComponent<UnityEngine.UI.Text>().text = mans[2].name;
				GameObject.Find("ColdText3").GetComponent<UnityEngine.UI.Text>().text = mans[1].name;
			}
		}
		
		mans.Clear();
		
	}
	
	/// <summary>
	/// Places bar num (0 to 3) by anchors. coords holds each column's left x, bottom y and right x.
	/// The top is Lerp(0.29, 0.90, val), which clamps val to 0 to 1, so 0.5 gives 0.595. Zeroing
	/// the size and offsets makes the rect fill its anchors exactly.
	/// </summary>
	public void SetColdColumn(string name, int num, float val)
	{
		float[,] coords = new float[,] {{0.080f,0.294f,0.287f},{0.410f,0.279f,0.624f},{0.747f,0.280f,0.960f},{1.080f,0.274f,1.290f}};
		
		
		GameObject go = GameObject.Find(name); 
		
		go.GetComponent<RectTransform>().anchorMin = new Vector2(coords[num,0],coords[num,1]);
		go.GetComponent<RectTransform>().anchorMax = new Vector2(coords[num,2],Mathf.Lerp(0.29f, 0.90f, val));
		
		
		go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
		go.GetComponent<RectTransform>().offsetMin = new Vector2(0f,0f);
		go.GetComponent<RectTransform>().offsetMax = new Vector2(0f,0f);
	}
	
	/// <summary>
	/// Casts down from y = 300 at the player's x and z against layers 17, 8, 16 and 15 in that
	/// order, and returns the label of the highest hit. Because each check uses a strict
	/// greater-than, a tie keeps the earlier layer. Returns an empty string when nothing is hit.
	/// </summary>
	public string WhatIsUnder(){
		float x,z,y;
		string ret=string.Empty;
		float maxh=-1000;
		
		x=transform.position.x;
		z=transform.position.z;
		y=transform.position.y;
		
		
		Ray r = new Ray(new Vector3(x,300,z),Vector3.down);
		RaycastHit hit , hit2;
		
		int layerMask = (1 << 17);
		int layerMaskBuild =(1 << 8);
		int layerMaskGround =(1 << 16);
		int layerMaskLive =(1 << 15);
		
		float rr = 3f;
		bool isAllway=false;
		
		if (Physics.Raycast(r, out hit, 1000, layerMask)) {
			if(maxh<hit.point.y){
				
				// Ice counts only if none of 12 probes spaced 30° apart on a 3-unit circle finds
				// layer-16 ground above the ice point.
				for(int i=0; i<360; i+=30)
				{
					Ray ray2 = new Ray(new Vector3(x + Mathf.Sin(i*Mathf.PI/180.0f)*rr,300,z + Mathf.Cos(i*Mathf.PI/180.0f)*rr),Vector3.down);
					
					if (Physics.Raycast(ray2, out hit2, 1000, layerMaskGround)) {	if(hit2.point.y>hit.point.y) isAllway=true; }
					
				}
				if(isAllway==false) {ret="ice";maxh=hit.point.y;}
				
			}
		}
		
		if (Physics.Raycast(r, out hit, 1000, layerMaskBuild)) {
			if(maxh<hit.point.y){maxh=hit.point.y;ret="BLayer";}
		}	
		
		
		if (Physics.Raycast(r, out hit, 1000, layerMaskGround)) {
			if(maxh<hit.point.y){maxh=hit.point.y; {ret="terrain";}}
		}			
		
		if (Physics.Raycast(r, out hit, 1000, layerMaskLive)) {
			if(maxh<hit.point.y){maxh=hit.point.y;ret="planes";}
		}
		
		
		
		
		
		return ret;
		
	}
	
	
	/// <summary>
	/// Returns the highest hit among the same four layers, casting down from y = 500, or -1000 when
	/// none is hit.
	/// </summary>
	private float GetHeight(float x , float z){
		
		float yy=-1000,yyy=-1000;
		
		bool isAllway=false;
		
		Ray r = new Ray(new Vector3(x,500,z),Vector3.down);
		RaycastHit hit , hit2;
		
		
		int layerMask = (1 << 17);
		int layerMaskBuild = (1 << 8);
		int layerMaskGround = (1 << 16);
		int layerMaskLive = (1 << 15);
		
		
		
		if (Physics.Raycast(r, out hit, 1000, layerMask)) {
			if(yy<hit.point.y)
			{
				yy=hit.point.y;
			}
		}
		
		
		if(Physics.Raycast(r, out hit, 1000, layerMaskBuild)) {if(yy<hit.point.y)yy=hit.point.y;}
		if(Physics.Raycast(r, out hit, 1000, layerMaskGround)) {if(yy<hit.point.y)yy=hit.point.y;}
		if(Physics.Raycast(r, out hit, 1000, layerMaskLive)) {if(yy<hit.point.y)yy=hit.point.y;}
		
		return yy;
	}
	
}
