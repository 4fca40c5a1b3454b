/*
 * Keeps a 3x3 grid of terrain tiles centred under the object this script sits on, and fills a
 * moving square window around it with copies of enemy and decoration templates. Update raycasts
 * down each frame: when the tile underneath is not the one named "Plane", GetPlane renames the
 * nine tiles so that tile becomes the centre, and NewSet lays them out again by name. When the
 * object nears an edge of the window, Update queues a strip in the direction of travel and culls
 * objects left behind; about a second later, two InitiateObj calls spawn into the queued strips.
 * All methods share the bounds fields and TerrY, so the order of calls matters. Spawning only
 * starts after PreInit has been called and has loaded the templates.
 */
using System.Linq;
using UnityEngine;

public class GameSpace4 : MonoBehaviour
{
	bool isWater = false; // for every level - false
	bool isGround = false; // for every level - false

	bool isPlane = true; // for every level - true
	bool isResLoaded = false;

	/// <summary>
	/// x1..x2 and z1..z2 are the current spawn window; PreInit makes it -190..190 on both axes, and
	/// InitiateObj briefly swaps other rectangles into these same fields.
	/// </summary>
	float x1 = -190;
	float x2;
	public int k;   //monsters
	public int s;   //decorations
	/// <summary>
	/// The position at which the window was last moved; dx and dz are measured from here. Until the
	/// first window move it is the origin.
	/// </summary>
	float x0;
	float z0;
	float dx;
	float dz;
	float radius;
	/// <summary>
	/// Half the window's side, set to 190 by PreInit; 2 * x11 (380) is the full side used when
	/// culling and when rebuilding bounds.
	/// </summary>
	float x11;
	float z1;
	float z2;

	float koef_empt;
	float inty;
	/// <summary>
	/// Result slot written by GetHeight and read right after each call; -1000 means nothing was hit
	/// and -10000 means the spot was rejected.
	/// </summary>
	float TerrY;

	float xp0,zp0;
	float xxx1,zzz1,xxx2,zzz2;
	int progr = 5;
	/// <summary>
	/// Side of one terrain tile; the eight outer tiles sit at offsets of 0 or ±width from the
	/// centre tile on x and z.
	/// </summary>
	float width = 140;

	GameObject [] Monster;
	bool startset;
	bool t1;
	string curr_plane = "Plane";
	float h;
	int set;
	/// <summary>
	/// When ltime is positive and Time.time passes it, Update runs the deferred InitiateObj calls
	/// and then sets ltime back to 0.
	/// </summary>
	public float ltime;
	/// <summary>
	/// Two queued spawn rectangles plus the num each was queued with; a slot counts as empty while
	/// its x1 field is 0.
	/// </summary>
	float t1x1, t1x2, t1z1, t1z2, t1num;
	float t2x1, t2x2, t2z1, t2z2, t2num;
	/// <summary>
	/// Holds the live window while InitiateObj has a queued rectangle swapped into x1..z2, so it
	/// can be put back afterwards.
	/// </summary>
	float t3x1, t3x2, t3z1, t3z2;
	levels lvl;
	/// <summary>
	/// Caps on live objects: index 0 is for objects tagged Enemy and index 1 is for objects tagged
	/// decor.
	/// </summary>
	int[] all_obj_cnt;
	float sq1, sq2;
	int obj_cnt;

	/// <summary>
	/// Fills the caps and the per-template counts k and s from the graphics level Global.GRAF1; a
	/// value outside 1..5 leaves them as they were.
	/// </summary>
	public void LoadObjCnt()
	{
		if (all_obj_cnt == null)
		{
			all_obj_cnt = new int[2];
		}

		switch (Global.GRAF1)
			{
			case 1:
				all_obj_cnt [0] = 5;
				all_obj_cnt [1] = 10;
				all_obj_cnt [0] = 5;
				all_obj_cnt [1] = 20;
				k = 5;
				s = 1;
				k = 1;
				s = 5;
				break;
			case 2:
				all_obj_cnt [0] = 5;
				all_obj_cnt [1] = 50;
				all_obj_cnt [0] = 5;
				all_obj_cnt [1] = 100;
				k = 5;
				s = 5;
				k = 2;
				s = 10;
				break;
			// At level 3 the values left are caps of 10 enemies and 300 decorations, with k = 5
			// and s = 20 per template in each batch.
			case 3:
				all_obj_cnt [0] = 10;
				all_obj_cnt [1] = 200;
				all_obj_cnt [0] = 10;
				all_obj_cnt [1] = 300;
				k = 10;
				s = 10;
				k = 5;
				s = 20;
				break;
			case 4:
				all_obj_cnt [0] = 10;
				all_obj_cnt [1] = 300;
				all_obj_cnt [0] = 15;
				all_obj_cnt [1] = 500;
				k = 15;
				s = 15;
				k = 5;
				s = 30;
				break;
			case 5:
				all_obj_cnt [0] = 15;
				all_obj_cnt [1] = 500;
				all_obj_cnt [0] = 20;
				all_obj_cnt [1] = 1000;
				k = 20;
				s = 20;
				k = 10;
				s = 35;
				break;
			}
	}
		
	/// <summary>
	/// Level 0 gets its own small counts here; any other level goes through LoadObjCnt.
	/// </summary>
	void Start ()
	{
		all_obj_cnt = new int[2];

		if (Global.GRAF1 == 0) {
			s = 1;
			k = 5;
			all_obj_cnt [0] = 5;
			all_obj_cnt [1] = 10;
		} else {
			LoadObjCnt ();
		}
	}

	void Awake ()
	{
		lvl = FindObjectOfType<levels> ();
	}

	/// <summary>
	/// Must be called from outside before any spawning happens: it arranges the tiles, loads the
	/// templates (which sets isResLoaded) and sets the window bounds.
	/// </summary>
	public void PreInit ()
	{
		if (isPlane) {
			Set (1);
		}

		LoadRes ();

		// x1 starts at -190, so x2, x11 and z2 all become 190 and z1 becomes -190.
		x2 = -x1;
		GetHeight (transform.position.x, transform.position.z);
		x11 = x2;
		z1 = x1;
		z2 = x2;
	}

	/// <summary>
	/// Instantiates each template once, at y = -1000 below the play area, and sets isResLoaded so
	/// that this runs a single time.
	/// </summary>
	void LoadRes ()
	{
		if (!isResLoaded) {
			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = new Vector3 (0, Random.Range (0, 360), 0);
			Object[] objects = Resources.LoadAll ("Prefabs/Env");
			foreach (Object obj in objects) {
				// Every prefab under Prefabs/Env is copied; all copies share the one random yaw
				// chosen above.
				Instantiate (Resources.Load ("Prefabs/Env/" + obj.name) as GameObject, new Vector3 (-100, -1000, 100), rot);
			}

			objects = Resources.LoadAll ("Prefabs/Enemy");
			// Global.Lake selects one of six enemy prefabs; any other value loads no enemy
			// template.
			switch (Global.Lake) {
			case 1:
				Instantiate (Resources.Load ("Prefabs/Enemy/RABBIT") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			case 2:
				Instantiate (Resources.Load ("Prefabs/Enemy/FOX") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			case 3:
				Instantiate (Resources.Load ("Prefabs/Enemy/BOAR") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			case 4:
				Instantiate (Resources.Load ("Prefabs/Enemy/WOLF") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			case 5:
				Instantiate (Resources.Load ("Prefabs/Enemy/STAG") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			case 6:
				Instantiate (Resources.Load ("Prefabs/Enemy/BEAR") as GameObject, new Vector3 (-100, -1000, 100), rot);
				break;
			}

			isResLoaded = true;
		}
	}

	/// <summary>
	/// Reads the centre tile "Plane" and, when num is 1, places Plane1..Plane8 around it: Plane1 at
	/// +x, then counter-clockwise through +x+z, +z, -x+z, -x, -x-z and -z, ending with Plane8 at
	/// +x-z.
	/// </summary>
	public void Set (int num)
	{
		GameObject ground = GameObject.Find ("Plane");
		h = GameObject.Find ("Plane").transform.position.y;
		xp0 = GameObject.Find ("Plane").transform.position.x;
		zp0 = GameObject.Find ("Plane").transform.position.z;
		Vector3[] ar = new Vector3[9];
		ar[0] = new Vector3 (xp0 + width, h, zp0);
		ar[1] = new Vector3 (xp0 + width, h, zp0 + width);
		ar[2] = new Vector3 (xp0, h, zp0 + width);
		ar[3] = new Vector3 (xp0 - width, h, zp0 + width);
		ar[4] = new Vector3 (xp0 - width, h, zp0);
		ar[5] = new Vector3 (xp0 - width, h, zp0 - width);
		ar[6] = new Vector3 (xp0, h, zp0 - width);
		ar[7] = new Vector3 (xp0 + width, h, zp0 - width);
		ar [8] = new Vector3 (xp0 , h , zp0);
			
		if (num == 1) {
			GameObject.Find ("Plane1").transform.position = new Vector3 (xp0 + width, h, zp0);
			GameObject.Find ("Plane2").transform.position = new Vector3 (xp0 + width, h, zp0 + width);
			GameObject.Find ("Plane3").transform.position = new Vector3 (xp0, h, zp0 + width);
			GameObject.Find ("Plane4").transform.position = new Vector3 (xp0 - width, h, zp0 + width);
			GameObject.Find ("Plane5").transform.position = new Vector3 (xp0 - width, h, zp0);
			GameObject.Find ("Plane6").transform.position = new Vector3 (xp0 - width, h, zp0 - width);
			GameObject.Find ("Plane7").transform.position = new Vector3 (xp0, h, zp0 - width);
			GameObject.Find ("Plane8").transform.position = new Vector3 (xp0 + width, h, zp0 - width);
			set = num;
		}

		// Decorations whose spot now fails the height test (TerrY of -1000 or -10000) are
		// destroyed.
		GameObject[] mons = GameObject.FindGameObjectsWithTag ("decor");
		foreach (GameObject mon in mons) {
			GetHeight (mon.transform.position.x, mon.transform.position.z); 
			if (TerrY == -10000 || TerrY == -1000) {
				Destroy (mon);
			}
		}
	}

	/// <summary>
	/// Repositions all Terrain-tagged tiles around gg, which GetPlane has already renamed to
	/// "Plane". Sorting by name gives Plane, Plane1..Plane8, which matches the ar order and the
	/// layout used by Set.
	/// </summary>
	void NewSet (GameObject gg)
	{
		xp0 = gg.transform.position.x;
		zp0 = gg.transform.position.z;
		float h=gg.transform.position.y;
		Vector3[] ar = new Vector3[9];
		ar[0] = new Vector3 (xp0, h, zp0);
		ar[1] = new Vector3 (xp0 + width, h, zp0);
		ar[2] = new Vector3 (xp0 + width, h, zp0 + width);
		ar[3] = new Vector3 (xp0, h, zp0 + width);
		ar[4] = new Vector3 (xp0 - width, h, zp0 + width);
		ar[5] = new Vector3 (xp0 - width, h, zp0);
		ar[6] = new Vector3 (xp0 - width, h, zp0 - width);
		ar[7] = new Vector3 (xp0, h, zp0 - width);
		ar[8] = new Vector3 (xp0 + width, h, zp0 - width);
		
		int i = 0;
		// Expects exactly nine objects tagged Terrain, because ar has nine slots.
		foreach (GameObject gi in GameObject.FindGameObjectsWithTag("Terrain").OrderBy(go => go.name).ToArray()) {
			gi.transform.position = ar [i];
			i++;
		}

		GameObject[] mons = GameObject.FindGameObjectsWithTag ("decor");
		foreach (GameObject mon in mons) {
			GetHeight (mon.transform.position.x, mon.transform.position.z);
			if (TerrY == -10000 || TerrY == -1000) {
				Destroy (mon);
			}
		}
	}

	/// <summary>
	/// Casts a ray down from this object against layer 16 to find which tile it stands on, and
	/// recentres the grid if that tile is not "Plane".
	/// </summary>
	void GetPlane()
	{
		float x = transform.position.x;
		float z = transform.position.z;
		float y = transform.position.y;
		Ray ray = new Ray (new Vector3 (x , y, z ), Vector3.down);
		RaycastHit groundHit;
		int layerMask = 1 << 16;
		if (Physics.Raycast (ray, out groundHit, 1000, layerMask) && groundHit.collider.tag == "Terrain" && groundHit.collider.name != "Plane") {
			// gg holds the object itself, so it still points at the stepped-on tile after the
			// renames below change its name.
			GameObject gg = GameObject.Find (groundHit.collider.name);

			switch (gg.name) {
			// GameObject.Find returns a single object, so each rename goes through a spare name
			// (Plane88, Plane11, ...) to keep two tiles from sharing a name. Stepping +x onto
			// Plane1: it becomes Plane, the old Plane becomes Plane5, and the old Plane5 on the
			// far -x side becomes Plane1, so NewSet moves it to the new +x side.
			case "Plane1":
				 
				
				GameObject.Find ("Plane6").name = "Plane88";
			
			
				GameObject.Find ("Plane7").name = "Plane6";
				GameObject.Find ("Plane8").name = "Plane7";
				
				GameObject.Find ("Plane5").name = "Plane11";
				GameObject.Find ("Plane").name = "Plane5";
				
				GameObject.Find ("Plane1").name = "Plane";
				GameObject.Find ("Plane4").name = "Plane22";
				GameObject.Find ("Plane3").name = "Plane4";
				GameObject.Find ("Plane2").name = "Plane3";
				GameObject.Find ("Plane88").name = "Plane8";
				GameObject.Find ("Plane11").name = "Plane1";
				GameObject.Find ("Plane22").name = "Plane2";
				break;
			case "Plane5":
				GameObject.Find ("Plane6").name = "Plane77";
				
				
				GameObject.Find ("Plane8").name = "Plane6";
				
				GameObject.Find ("Plane7").name = "Plane8";
				
				GameObject.Find ("Plane").name = "Plane11";
				GameObject.Find ("Plane5").name = "Plane";
				
				GameObject.Find ("Plane1").name = "Plane5";
				GameObject.Find ("Plane4").name = "Plane33";
				GameObject.Find ("Plane2").name = "Plane4";
				
				GameObject.Find ("Plane3").name = "Plane2";
				GameObject.Find ("Plane77").name = "Plane7";
				GameObject.Find ("Plane11").name = "Plane1";
				GameObject.Find ("Plane33").name = "Plane3";
				break;
			case "Plane7":

				GameObject.Find ("Plane6").name = "Plane55";
				GameObject.Find ("Plane4").name = "Plane6";
				GameObject.Find ("Plane5").name = "Plane4";
				GameObject.Find ("Plane").name = "Plane33";
				GameObject.Find ("Plane7").name = "Plane";
				GameObject.Find ("Plane3").name = "Plane7";
				GameObject.Find ("Plane8").name = "Plane11";
				GameObject.Find ("Plane2").name = "Plane8";
				GameObject.Find ("Plane1").name = "Plane2";
				GameObject.Find ("Plane11").name = "Plane1";
				GameObject.Find ("Plane33").name = "Plane3";
				GameObject.Find ("Plane55").name = "Plane5";



				break;
			case "Plane3":

				GameObject.Find ("Plane6").name = "Plane44";
				GameObject.Find ("Plane5").name = "Plane6";
				GameObject.Find ("Plane4").name = "Plane5";
				GameObject.Find ("Plane7").name = "Plane33";
				GameObject.Find ("Plane").name = "Plane7";
				GameObject.Find ("Plane3").name = "Plane";
				GameObject.Find ("Plane8").name = "Plane22";
				GameObject.Find ("Plane1").name = "Plane8";
				GameObject.Find ("Plane2").name = "Plane1";
			


				GameObject.Find ("Plane44").name = "Plane4";
				GameObject.Find ("Plane33").name = "Plane3";
				GameObject.Find ("Plane22").name = "Plane2";




				break;
			case "Plane2":
				GameObject.Find ("Plane6").name = "Plane88";
				GameObject.Find ("Plane").name = "Plane6";
				GameObject.Find ("Plane2").name = "Plane";
				GameObject.Find ("Plane4").name = "Plane2";
				GameObject.Find ("Plane7").name = "Plane4";
				GameObject.Find ("Plane1").name = "Plane7";
				GameObject.Find ("Plane5").name = "Plane1";
				GameObject.Find ("Plane3").name = "Plane5";
				GameObject.Find ("Plane8").name = "Plane3";
				GameObject.Find ("Plane88").name = "Plane8";

				break;
			case "Plane4":

				GameObject.Find ("Plane6").name = "Plane33";
				GameObject.Find ("Plane8").name = "Plane6";
				GameObject.Find ("Plane").name = "Plane8";
				GameObject.Find ("Plane4").name = "Plane";
				GameObject.Find ("Plane2").name = "Plane4";
				GameObject.Find ("Plane7").name = "Plane2";
				GameObject.Find ("Plane5").name = "Plane7";
				GameObject.Find ("Plane1").name = "Plane5";
				GameObject.Find ("Plane3").name = "Plane1";
				GameObject.Find ("Plane33").name = "Plane3";
				break;

			case "Plane8":

				GameObject.Find ("Plane6").name = "Plane11";
				GameObject.Find ("Plane4").name = "Plane6";
				GameObject.Find ("Plane").name = "Plane4";
				GameObject.Find ("Plane8").name = "Plane";
				GameObject.Find ("Plane2").name = "Plane8";
				GameObject.Find ("Plane5").name = "Plane2";
				GameObject.Find ("Plane7").name = "Plane5";
				GameObject.Find ("Plane3").name = "Plane7";
				GameObject.Find ("Plane1").name = "Plane3";
				GameObject.Find ("Plane11").name = "Plane1";

				break;

			case "Plane6":
				GameObject.Find ("Plane5").name = "Plane33";
				GameObject.Find ("Plane8").name = "Plane5";
				GameObject.Find ("Plane2").name = "Plane8";
				GameObject.Find ("Plane").name = "Plane2";
				GameObject.Find ("Plane6").name = "Plane";
				GameObject.Find ("Plane4").name = "Plane6";
				GameObject.Find ("Plane1").name = "Plane4";
				GameObject.Find ("Plane7").name = "Plane1";
				GameObject.Find ("Plane3").name = "Plane7";
				GameObject.Find ("Plane33").name = "Plane3";
				break;
			}

			// Moves the tiles to fit their new names around the stepped-on tile.
			NewSet (gg);
		}
	}

	void Update ()
	{
		if (isPlane) {
			GetPlane ();
		}
		float x = transform.position.x;
		float z = transform.position.z;
		// Distance moved since the last window move; it sizes the new strips and gives their
		// direction.
		dx = x - x0;
		dz = z - z0;
		float g = 150;
		if (isResLoaded) {
		// Two calls, because each deferred InitiateObj call takes one rectangle out of the t1/t2
		// queue.
		if (Time.time > ltime && ltime > 0) {
			InitiateObj (0);
			InitiateObj (0);
			ltime = 0;
		}
		}
		if (isResLoaded) {
		// Triggers when the object is within 150 of an edge. From the start, x = 45 passes 190 -
		// 150, so with dx = 45 an x strip from 190 to 235 is queued, and the window later becomes
		// -145..235.
		if (x > x2 - g || z > z2 - g|| x < x1 + g || z < z1 + g) {
			ltime = Time.time + 1;
				xxx1 = x1;
				xxx2 = x2;
				zzz1 = z1;
				zzz2 = z2;
			// The x pass uses only the new strip beyond the window edge in the direction of
			// travel, while z keeps the full range shifted by dz.
			if (dx > 0) {
				x1 = x2;
				x2 = x2 + dx;
			} else {
				x2 = x1; 
				x1 = x1 + dx;
			}  
			z2+= dz;
			z1+= dz;


                // Called while ltime is a second away, so this only queues the strip; num 2 makes
                // the later spawn use StandObject2.
                if (Mathf.Abs(dz) > Mathf.Abs(dx) && dz < 0)
                {
                    {
                        InitiateObj(2);
                    }
                }
                else
                {
                    {
                        InitiateObj(0);
                    }
                }

				// DestroyImmediate removes these objects at once, so the tag searches that follow
				// in this frame no longer return them. With dx > 0 and x2 = 235, enemies with x
				// below 235 - 380 = -145 go.
				Monster = GameObject.FindGameObjectsWithTag ("Enemy");
				for (int i = 0; i < Monster.Length; i++) { 
					if (dx > 0) {
						if (Monster [i].transform.position.x < x2 - 2 * x11) { 
							DestroyImmediate (Monster [i]);
						}
					}
					if (dx < 0) {
						if (Monster [i].transform.position.x > x1 + 2 * x11) { 
							DestroyImmediate (Monster [i]);
						}
					}
				}
				Monster = GameObject.FindGameObjectsWithTag ("decor");
				for (int i = 0; i < Monster.Length; i++) { 
					bool f = false;

					if (!f && dx > 0) {
						if (Monster [i].transform.position.x < x2 - 2 * x11) { 
							DestroyImmediate (Monster [i]);
						}
					}
					if (!f && dx < 0) {
						if (Monster [i].transform.position.x > x1 + 2 * x11) { 
							DestroyImmediate (Monster [i]);
						}
					}

				}
				// Undoes the dz shift; the z strip is then taken past z2 (or before z1), and x
				// spans the full 2 * x11 side that ends at the new edge.
				z1 -= dz;
				if (dz > 0) {
					z1 = z2;
					z2 = z2 + dz;

				} else {
					z2 = z1;
					z1 = z1 + dz;
				}
			if (dx > 0) {
				x2 = x2;
					x1=x2-2*x11;
			} else {
				x1 = x1;
					x2=x1+2*x11;
			}

                // Queues the z strip; when dz is 0 this strip has zero depth, and StandObject2
                // skips it.
                if (Mathf.Abs(dz) < Mathf.Abs(dx))
                {
                    {
                        InitiateObj(2);
                    }
                }
                else
                {
                    {
                        InitiateObj(0);
                    }
                }

				Monster = GameObject.FindGameObjectsWithTag ("Enemy");
				for (int i = 0; i < Monster.Length; i++) {
				bool f = false;

					if (!f && dz > 0) {
						if (Monster [i].transform.position.z < z2-  2 * x11) { 
							// Destroy runs at the end of the frame, so the decor search below
							// still sees these enemy objects, which carry a different tag.
							Destroy (Monster [i]);
						}
					}
					if (!f && dz < 0) {
						if (Monster [i].transform.position.z >z1 +  2 * x11) { 
							Destroy (Monster [i]);
						}
					}


				}






				Monster = GameObject.FindGameObjectsWithTag ("decor");
				for (int i = 0; i < Monster.Length; i++) {
				bool f = false;
				if (!f && dz > 0) {
					if (Monster [i].transform.position.z < z2 -  2 * x11) { 
						Destroy (Monster [i]);
						}
					}
				if (!f && dz < 0) {
					if (Monster [i].transform.position.z > z1 + 2 * x11) { 
						Destroy (Monster [i]);
					}
				}
				

				}

				if (dz > 0) {
					z1 = z2 - 2 * x11;
				} else {
					z2 = z1 + 2 * x11;
				}
			
			if (isWater) {  //for water
					if (Mathf.Sqrt ((x - GameObject.Find ("water_top").transform.position.x) * (x - GameObject.Find ("water_top").transform.position.x) + (z - GameObject.Find ("water_top").transform.position.z) * (z - GameObject.Find ("water_top").transform.position.z)) > 1000) {
						GameObject.Find ("water_top").transform.position = new Vector3 (x, GameObject.Find ("water_top").transform.position.y, z);
						GameObject.Find ("water_bottom").transform.position = new Vector3 (x, GameObject.Find ("water_bottom").transform.position.y, z);
						GameObject.Find ("ground2").transform.position = new Vector3 (x, GameObject.Find ("ground2").transform.position.y, z);

					}
				}
			if (isGround) {
					if (Mathf.Sqrt ((x - GameObject.Find ("ground2").transform.position.x) * (x - GameObject.Find ("ground2").transform.position.x) + (z - GameObject.Find ("ground2").transform.position.z) * (z - GameObject.Find ("ground2").transform.position.z)) > 300) {
						 GameObject.Find("ground2").transform.position=new Vector3(x,GameObject.Find("ground2").transform.position.y,z);
					}
                }
				// Whatever the strip passes left in the fields, the live window is the old one
				// moved by exactly dx and dz, so its size stays the same.
				x1 = xxx1 + dx;
				x2 = xxx2 + dx;
				z1 = zzz1 + dz;
				z2 = zzz2 + dz;
				dx = 0;
				dz = 0;
				x0 = transform.position.x;
				z0 = transform.position.z;

				// Demotes every enemy template, then promotes one at random, so the next batches
				// copy a single kind of enemy. At least one object tagged enemy_par must exist, or
				// the indexing below has nothing to pick.
				GameObject[] mons1 = GameObject.FindGameObjectsWithTag ("enemy_par");
				for (int i = 0; i < mons1.Length; i++) {
					mons1 [i].tag = "enemy_rep";
				}
				mons1 = GameObject.FindGameObjectsWithTag ("enemy_rep");
				mons1 [Random.Range (0, mons1.Length)].tag = "enemy_par";
			}
		}

		// When the diver is higher than 2.2 units below water_bottom's y, decoration renderers are
		// hidden; otherwise they are shown.
		if (isWater) {
			if (GameObject.Find ("diver").transform.position.y > GameObject.Find ("water_bottom").transform.position.y - 2.2f ) {

				

				Monster = GameObject.FindGameObjectsWithTag ("decor");
				for (int i = 0; i < Monster.Length; i++) {
					Monster [i].GetComponent<Renderer> ().enabled = false;					
				}
			} else {
		
				Monster = GameObject.FindGameObjectsWithTag ("decor");
				for (int i = 0; i < Monster.Length; i++) {
					Monster [i].GetComponent<Renderer> ().enabled = true;					
				}
			}
		}
	}

	/// <summary>
	/// Walks the window in 20-unit cells, x outer and z inner, and places up to numline copies of
	/// obj. Each copy gets a random yaw and scale, is snapped to GetHeight's result and is retagged
	/// so it no longer counts as a template.
	/// </summary>
	void StandObject (int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int cur_num_line = 0;
		Quaternion rot = Quaternion.identity;
		// The number of cells in the full window: (380 / 20)^2 = 361.
		float numconst = 2 * x11 / dxx * (2 * x11 / dxx);
		if (startset) {
			numline = numline / progr;
			numconst = -progr + numconst / progr;
		}
		for (float xt = x1; xt < x2; xt += dxx) {
			for (float zt = z1; zt < z2; zt += dxx) {
				// Each cell gets a copy with chance (numline + 1) / numconst, until numline copies
				// are placed. With numline 5 that is 6 / 361, about 1.7% per cell.
				if (cur_num_line < numline &&  Random.Range(0 ,numconst) < numline + 1) { 
					rot.eulerAngles = new Vector3 (obj.transform.eulerAngles.x, Random.Range (0, 360), obj.transform.eulerAngles.z);
					GameObject obj2;
					// The offset inside the cell (10% to 90% of dxx) is flipped to the direction
					// of travel. The dx and dz checks keep Mathf.Abs(d) / d from dividing by zero,
					// which would give a NaN position.
					if (dz == 0) {
						obj2 = Instantiate (obj, new Vector3 (xt + Random.Range (0.1f * dxx, dxx * 0.9f), inty, zt + Random.Range (0.1f * dxx, dxx * 0.9f)), rot) as GameObject;
					} else if (dx != 0) {
						obj2 = Instantiate (obj, new Vector3 (xt + Random.Range (0.1f * dxx, dxx * 0.9f) * Mathf.Abs (dx) / dx, inty, zt + Random.Range (0.1f * dxx, dxx * 0.9f) * Mathf.Abs (dz) / dz), rot) as GameObject;
					} else {
						obj2 = Instantiate (obj, new Vector3 (xt + Random.Range (0.1f * dxx, dxx * 0.9f), inty, zt + Random.Range (0.1f * dxx, dxx * 0.9f) * Mathf.Abs (dz) / dz), rot) as GameObject;
					}
					float koeff = Random.Range (minscale, maxscale);				
					obj2.transform.localScale = obj2.transform.localScale * koeff;
			
			
					GetHeight (obj2.transform.position.x, obj2.transform.position.z);

					// The last terrain height becomes the starting y for the next copy, which is
					// snapped again anyway.
					inty = TerrY;
					obj2.transform.position = new Vector3 (obj2.transform.position.x, TerrY, obj2.transform.position.z);

					obj2.name = obj.name + (int)obj2.transform.position.x + "" + (int)obj2.transform.position.z;
					// Without the tag change, the copy would be picked up as a template by later
					// FindGameObjectsWithTag calls.
					if (obj2.tag == "dec_par") {
						obj2.tag = "decor";
					}
					if (obj2.tag == "enemy_par") {
						obj2.tag = "Enemy";
					}
					cur_num_line++;
					// Copies on rejected ground are destroyed, but they still count in
					// cur_num_line and obj_cnt.
					if (obj2.transform.position.y == -10000 || obj2.transform.position.y == -1000) {
						Destroy (obj2);
					}
					obj_cnt++;
				}
			}
		}
			
		cur_num_line = 0;
	}

    /// <summary>
    /// Same placement as StandObject, but it walks z outer and x inner, flips with dx first, and
    /// builds the name from float coordinates.
    /// </summary>
    void StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx)
    {
        int cur_num_line = 0;
        Quaternion rot = Quaternion.identity;
        float numconst = 2 * x11 / dxx * (2 * x11 / dxx);
        if (startset)
        {
            numline = numline / progr;
            numconst = -progr + numconst / progr;
        }
        // Strips no deeper than one cell get nothing, for example the zero-depth z strip that
        // comes from dz = 0.
        if (z2 - z1 > dxx)
        {
            for (float zt = z1; zt < z2; zt += dxx)
            {
                for (float xt = x1; xt < x2; xt += dxx)
                {
                    if (cur_num_line < numline && Random.Range(0, numconst) < numline + 1)
                    {
                        rot.eulerAngles = new Vector3(obj.transform.eulerAngles.x, Random.Range(0, 360), obj.transform.eulerAngles.z);
                        GameObject obj2;
                        if (dx == 0)
                        {
                            obj2 = Instantiate(obj, new Vector3(xt + Random.Range(0.1f * dxx, dxx * 0.9f), inty, zt + Random.Range(0.1f * dxx, dxx * 0.9f)), rot) as GameObject;
                        }
                        else if (dz != 0)
                        {
                            obj2 = Instantiate(obj, new Vector3(xt + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dx) / dx, inty, zt + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dz) / dz), rot) as GameObject;
                        }
                        else
                        {
                            obj2 = Instantiate(obj, new Vector3(xt + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dx) / dx, inty, zt + Random.Range(0.1f * dxx, dxx * 0.9f)), rot) as GameObject;
                        }
                        float koeff = Random.Range(minscale, maxscale);
                        obj2.transform.localScale = obj2.transform.localScale * koeff;

                        GetHeight(obj2.transform.position.x, obj2.transform.position.z);

                        inty = TerrY;
                        obj2.transform.position = new Vector3(obj2.transform.position.x, TerrY, obj2.transform.position.z);

                        obj2.name = obj.name + obj2.transform.position.x + "" + obj2.transform.position.z;
                        if (obj2.tag == "dec_par")
                        {
                            obj2.tag = "decor";
                        }
                        if (obj2.tag == "enemy_par")
                        {
                            obj2.tag = "Enemy";
                        }
                        cur_num_line++;
                        if (obj2.transform.position.y == -10000 || obj2.transform.position.y == -1000)
                        {
                            Destroy(obj2);
                        }
                        obj_cnt++;
                    }
                }
            }
        }
    
        cur_num_line = 0;
    }

    /// <summary>
    /// Casts down from y = 500 over 1000 units against four layers. Layers 17 and 8 set the base
    /// height oo, and layers 16 and 15 can only raise the result. The spot is rejected (-10000)
    /// unless a layer 16 or 15 hit is strictly above the highest layer 17/8 hit.
    /// </summary>
    void GetHeight (float x, float z)
	{
		float go = -1000;
		float oo = -1000;
		bool f = false;
		Ray ray = new Ray (new Vector3 (x, 500, z), Vector3.down);
		RaycastHit rh;
		int lm11 = (1 << 17);
		int lm7 = (1 << 8);
		int lm8 = (1 << 16);
		int lm9 = (1 << 15);
		if (Physics.Raycast (ray, out rh, 1000, lm11)) {//берег
			if (go < rh.point.y) {
				oo = rh.point.y;
				go = rh.point.y;
				f = true;
			}
		}
		if (Physics.Raycast (ray, out rh, 1000, lm7)) {//terrain
			if (go < rh.point.y) {
				oo = rh.point.y;
				go = rh.point.y;
				f = true;
			}
		}
		// For example, a layer 17 hit at 2 and a layer 16 hit at 3 give 3, but a layer 8 hit at 5
		// with a layer 16 hit at 3 gives -10000.
		if (Physics.Raycast (ray, out rh, 1000, lm8)) {//основные коллайдеры
			if (go < rh.point.y) {
				go = rh.point.y;
			}
		}
		if (Physics.Raycast (ray, out rh, 1000, lm9)) {//мешающие объекты внизу
			if (go < rh.point.y) {
				go = rh.point.y;
			}
		}
		if (f == true && oo == go) {
			go = -10000;
		}//true- если мы спустились по траве в воду
		TerrY = go;
	}

	/// <summary>
	/// Subtracts (dx, 0, dz) from every object with the given tag; these parameters hide the dx and
	/// dz fields.
	/// </summary>
	void Normalize (string obj_name, float dx, float dz)
	{
		Monster = GameObject.FindGameObjectsWithTag (obj_name);
		for (int i = 0; i < Monster.Length; i++) {
			Monster [i].transform.position -= new Vector3 (dx, 0, dz);
		}
	}

	/// <summary>
	/// Has two roles. While an Update trigger has ltime about a second ahead, it queues the current
	/// bounds. In the deferred calls, it swaps the larger queued rectangle into the bounds, spawns
	/// from every template there, and then restores the live window.
	/// </summary>
	public void InitiateObj (int num)
	{

		float mindec = 1.5f;
		float maxdec = 2f;
		float minenem = 1.5f;
		float maxenem = 1.5f;

		// The current bounds go into t1 if both slots are empty, else into t2 if that is empty;
		// when both are full, the rectangle is dropped.
		if (Time.time > 0.1f ) {
			if (t1x1 == 0 && t2x1 == 0) {
				t1x1 = x1;
				t1x2 = x2;
				t1z1 = z1;
				t1z2 = z2;
				t1num = num;
			} else {
				if (t2x1 == 0) {
					t2x1 = x1;
					t2x2 = x2;
					t2z1 = z1;
					t2z2 = z2;
					t2num = num;
				}
			}
		} 

		int clkolvo = 0;

		// True only during an Update trigger, which set ltime to Time.time + 1. clkolvo stays 0
		// here, so nothing spawns unless Time.time is still under 0.1, when every template spawns
		// over the current bounds.
		if (ltime > Time.time + 0.5f && ltime > 0 ) {

			GameObject[] mons = GameObject.FindGameObjectsWithTag ("enemy_par");
			if (Time.time < 0.1f) {
				clkolvo = mons.Length;
			}
			for (int i = 0; i < clkolvo; i++) {
                if (num == 2)
                {
                    StandObject2(k, mons[i], minenem, maxenem, 20);
                }
                else
                {
                    StandObject(k, mons[i], minenem, maxenem, 20); 
                }

            }
			inty = 0;
			GameObject[] mons2 = GameObject.FindGameObjectsWithTag ("dec_par");

			if (Time.time < 0.1f) {
				clkolvo = mons2.Length;
			}
			for (int i = 0; i < clkolvo; i++) {
                if (num == 2)
                {
                    StandObject2(s, mons2[i], mindec, maxdec, 20);
                }
                else
                {
                    StandObject(s, mons2[i], mindec, maxdec, 20); 
                }
                
            }

		} else {
			int tk = k;
			int ts = s;
			// The first deferred call compares the two queued areas and swaps coordinates so that
			// t1 holds the larger rectangle.
			if (t1x1 != 0) {
				sq1 = Mathf.Abs (t1x2 - t1x1) * Mathf.Abs (t1z2 - t1z1); 
				sq2 = Mathf.Abs (t2x2 - t2x1) * Mathf.Abs (t2z2 - t2z1); 

				if (sq2 > sq1) {
					t3x1 = t1x1;
					t3x2 = t1x2;
					t3z1 = t1z1;
					t3z2 = t1z2;
					t1x1 = t2x1;
					t1x2 = t2x2;
					t1z1 = t2z1;
					t1z2 = t2z2;
					t2x1 = t3x1;
					t2x2 = t3x2;
					t2z1 = t3z1;
					t2z2 = t3z2;
				}
			
			}
			// Takes t1, or else t2, into the bounds and empties that slot; num becomes the value
			// that slot was queued with.
			if (t1x1 != 0) {
				t3x1 = x1; 
				t3x2 = x2; 
				t3z1 = z1; 
				t3z2 = z2; 
				x1 = t1x1;
				x2 = t1x2;
				z1 = t1z1;
				z2 = t1z2;
				num = (int)t1num;

				t1x1 = 0;
			} else {
				if (t2x1 != 0) {
					t3x1 = x1; 
					t3x2 = x2; 
					t3z1 = z1; 
					t3z2 = z2; 
					x1 = t2x1;
					x2 = t2x2;
					z1 = t2z1;
					z2 = t2z2;
					num = (int)t2num;
		
					t2x1 = 0;
				}
			}

			// LoadObjCnt resets the caps. Only on the first deferred call, when t2 is still
			// waiting, is each cap pulled toward the current count by (larger - smaller) / larger.
			// With 10 Enemy objects, a cap of 20 and areas of 19000 and 7600, the cap becomes 10 +
			// 10 * 0.6 = 16.
			if (Time.time > 5) {
				LoadObjCnt();

				tk = k;
				ts = s;
				if (t1x1 == 0 && t2x1 != 0) {
					if (sq2 > sq1) {
						all_obj_cnt [0] = (int)(GameObject.FindGameObjectsWithTag ("Enemy").Length + (all_obj_cnt [0] - GameObject.FindGameObjectsWithTag ("Enemy").Length) * (sq2 - sq1) / sq2);
						all_obj_cnt [1] = (int)(GameObject.FindGameObjectsWithTag ("decor").Length + (all_obj_cnt [1] - GameObject.FindGameObjectsWithTag ("decor").Length) * (sq2 - sq1) / sq2);
					} else {
						all_obj_cnt [0] = (int)(GameObject.FindGameObjectsWithTag ("Enemy").Length + (all_obj_cnt [0] - GameObject.FindGameObjectsWithTag ("Enemy").Length) * (sq1 - sq2) / sq1);
						all_obj_cnt [1] = (int)(GameObject.FindGameObjectsWithTag ("decor").Length + (all_obj_cnt [1] - GameObject.FindGameObjectsWithTag ("decor").Length) * (sq1 - sq2) / sq1);
					}
				}

				GameObject[] mons = GameObject.FindGameObjectsWithTag ("enemy_par");
				obj_cnt = GameObject.FindGameObjectsWithTag ("Enemy").Length;
				// At or over the cap, each template's batch drops to k / 5 with integer division,
				// so k = 2 gives 0.
				if (obj_cnt >= all_obj_cnt [0]) {
					tk = tk / 5;
				}
				for (int i = 0; i < mons.Length; i++) {
                    if (num == 2)
                    {
                        StandObject2(tk, mons[i], minenem, maxenem, 20);
                    }
                    else
                    {
                        StandObject(tk, mons[i], minenem, maxenem, 20);
                    }
                }
				obj_cnt = GameObject.FindGameObjectsWithTag ("decor").Length;

				GameObject[] mons2 = GameObject.FindGameObjectsWithTag ("dec_par");
				if (obj_cnt >= all_obj_cnt [1]) {
					// Decorations over their cap drop to s / 6, so s = 20 gives 3 per template.
					ts = ts / 6;
				}
				for (int i = 0; i < mons2.Length; i++) {
                    if (num == 2)
                    {
                        StandObject2(ts, mons2[i], mindec, maxdec, 20);
                    }
                    else
                    {
                        StandObject(ts, mons2[i], mindec, maxdec, 20);
                    }
                }
			} else {
				GameObject[] mons = GameObject.FindGameObjectsWithTag ("enemy_par");
				for (int i = 0; i < mons.Length; i++) {
                    if (num == 2)
                    {
                        StandObject2(tk, mons[i], minenem, maxenem, 20);
                    }
                    else
                    {
                        StandObject(tk, mons[i], minenem, maxenem, 20);
                    }
                }
				inty = 0;
				GameObject[] mons2 = GameObject.FindGameObjectsWithTag ("dec_par");
				for (int i = 0; i < mons2.Length; i++) {
                    if (num == 2)
                    {
                        StandObject2(ts, mons2[i], mindec, maxdec, 20);
                    }
                    else
                    {
                        StandObject(ts, mons2[i], mindec, maxdec, 20);
                    }
                }
			}

			// Puts back the live window that was saved before the queued rectangle replaced it.
			if (t3x1 != 0) {
				x1 = t3x1; 
				x2 = t3x2; 
				z1 = t3z1; 
				z2 = t3z2; 
				t3x1 = 0;
			}
		}
	}
}
