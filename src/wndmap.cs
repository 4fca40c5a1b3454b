/*
 * Shows a map window: onShow toggles it and swaps the map button sprite, and on opening closes
 * other wnd windows, deletes old markers tagged img_car, and places player, helicopter and house
 * markers. Each marker is a copy of a template image parented to img_map, and the helper object
 * Lvl1 is moved to each world position before SetObjectPos converts it. While open, Update moves
 * the player marker every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class wndmap : MonoBehaviour {
public GameObject wndMap;
private Vector3[] posn;
private int l;
private btn_main bt;
private levels lv;
	// Use this for initialization
	void Start () {
		lv=GameObject.FindObjectOfType<levels>();
		bt=GameObject.FindObjectOfType<btn_main>();
	}
	
	// Update is called once per frame
	void Update () {
		if(wndMap.activeSelf){
		SetObjectPos(GameObject.Find("FPSmain"),GameObject.Find("img_player"),false);
		}
	}
	public void onShow(){
		if(wndMap.activeSelf){
			wndMap.SetActive(false);
			bt.btn_map.GetComponent<Image>().sprite=Resources.Load<Sprite>("i/btn_map");
		}
		else{
			bt.btn_map.GetComponent<Image>().sprite=Resources.Load<Sprite>("i/btn_map_exit");
		GameObject[] go = GameObject.FindGameObjectsWithTag("wnd");
        foreach (GameObject g in go)
        {
            g.SetActive(false);
        }
		wndMap.SetActive(true);
		go = GameObject.FindGameObjectsWithTag("img_car");
        foreach (GameObject g in go)
        {
            Destroy(g);
        }
		// House count uses integer division; e.g. 2*500/100 gives 10. posn is reallocated here, so
		// random house positions are made anew on every opening.
		l=Global.gamelenght*lv.levlenght/lv.hrad;
		posn= new Vector3[l];
		SetObjectPos(GameObject.Find("FPSmain"),GameObject.Find("img_player"),false);
		SetEnemyPos();
		SetHouses();
		}
    }
	public void SetEnemyPos(){
		int i=0;
			GameObject e = Instantiate(GameObject.Find("img_helic"));
			e.GetComponent<Image>().enabled=true;
			e.transform.parent=GameObject.Find("img_map").transform;
			e.name=e.name+" "+i;
			e.tag="img_car";
			// A nonzero x marks a known helicopter position; the live helicopter is used while it
			// is active.
			if(lv.helic_pos.x!=0){
				if(lv.helic.activeSelf){
				GameObject.Find("Lvl1").transform.position=lv.helic.transform.position;
				}
				else{
				GameObject.Find("Lvl1").transform.position=lv.helic_pos;
				}
				SetObjectPos(GameObject.Find("Lvl1"),e,true);
				}
			else{
				// Otherwise the marker sits on the diagonal at the full map size from the origin:
				// size 1000 gives x = sqrt(1000²/2) ≈ 707.1.
				float x=Mathf.Sqrt(Global.gamelenght*lv.levlenght*Global.gamelenght*lv.levlenght/2);
				GameObject.Find("Lvl1").transform.position=new Vector3(x,0,x);
				SetObjectPos(GameObject.Find("Lvl1"),e,true);
			}
		
	}
	public void SetHouses(){
		 for(int i=0; i<l; i++){
			GameObject e = Instantiate(GameObject.Find("img_enemy1"));
			e.GetComponent<Image>().enabled=true;
			e.transform.parent=GameObject.Find("img_map").transform;
			e.name=e.name+" "+i;
			e.tag="img_car";
			// s is the ring of width hrad holding the player; only that ring's house uses the live
			// house object.
			int s=(int)(Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position,new Vector3(0,0,0))/lv.hrad);
			if(lv.house_pos[i].x!=0){
				if(lv.house.activeSelf && i==s){
				GameObject.Find("Lvl1").transform.position=lv.house.transform.position;
				}
				else{
				GameObject.Find("Lvl1").transform.position=lv.house_pos[i];
				}
				SetObjectPos(GameObject.Find("Lvl1"),e,false);
			}
			else{
			if(posn[i].x==0){
				// sqrt(z) is (270+hrad*i)/√2 and ds is 1 over a random integer in [3i, 3i+3), a draw
				// of 0 taken as 1; with hrad 100, i 1 and ds 0.25 the point is (327.0, 0, 196.2) or,
				// with even odds, (196.2, 0, 327.0).
				float z=Mathf.Pow(270+lv.hrad*i,2)/2;
				float ds=Mathf.Max(1,Random.Range(3*i,3*(i+1)));
					ds=1/ds;
				if(Random.Range(0,10)>4)
				{
					GameObject.Find("Lvl1").transform.position=new Vector3(Mathf.Sqrt(z)+ds*Mathf.Sqrt(z),0,Mathf.Sqrt(z)-ds*Mathf.Sqrt(z));
				}
				else
				{
					GameObject.Find("Lvl1").transform.position=new Vector3(Mathf.Sqrt(z)-ds*Mathf.Sqrt(z),0,Mathf.Sqrt(z)+ds*Mathf.Sqrt(z));
				}
			
					
				posn[i]=GameObject.Find("Lvl1").transform.position;
				}
				else
				{
					GameObject.Find("Lvl1").transform.position=posn[i];
				}
				SetObjectPos(GameObject.Find("Lvl1"),e,false);
				
			 }
		 }		
	}
	
	public void SetObjectPos(GameObject g, GameObject img, bool ishel){	
			float a,b;
				// Absolute x and z over map size L become anchors: with L 1000, (250, y, -500)
				// anchors at (0.25, 0.5); the box extends 0.06 by 0.1, or 0.12 by 0.13 for the
				// helicopter, and zeroed offsets make the image fill it.
				int L=Global.gamelenght*lv.levlenght;
				  a=Mathf.Abs(g.transform.position.x);
				   b=Mathf.Abs(g.transform.position.z);
				  img.GetComponent<RectTransform>().anchorMin=new Vector2((a/L),(b/L));
				  if(!ishel){
					  img.GetComponent<RectTransform>().anchorMax=new Vector2(0.06F+(a/L),0.1F+(b/L));
				  }
				  else{
					  img.GetComponent<RectTransform>().anchorMax=new Vector2(0.12F+(a/L),0.13F+(b/L));	
				  }
				  img.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
				  img.GetComponent<RectTransform>().offsetMin=new Vector2(0,0);
				  img.GetComponent<RectTransform>().offsetMax=new Vector2(0,0);
		
	}
}
