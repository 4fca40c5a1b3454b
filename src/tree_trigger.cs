/*
 * Lets the player chop a tree they touch: OnTriggerEnter stores the tree and its decor.tree_cost,
 * btnGetTree starts a two-second axe animation, and Update, once that time passes, adds the cost
 * to Global.TREE and destroys the tree. Touching the object named hel ends play instead: it
 * disables movement, resets the level and calls the build, gun or fishing panel method for
 * whichever is active.
 */
using UnityEngine;

public class tree_trigger : MonoBehaviour {
 public GameObject btn_hatchet2;
public GameObject tree;
 public GameObject   axe;
/// <summary>
/// Upper limit for Global.TREE; a chop is refused when the new total would reach it.
/// </summary>
public int max_tree=250;
public int cost;
/// <summary>
/// Time the chop finishes; until then Update replays the axe camera animation every frame.
/// </summary>
private float anim_time;
private bool axe_play;
private bool isGunShow;
private btn_main bt;
private MsgSys msgS;
private levels lv;
	// Use this for initialization
	void Start () {
		bt= GameObject.FindObjectOfType<btn_main>();
		msgS=GameObject.FindObjectOfType<MsgSys>();
		lv=GameObject.FindObjectOfType<levels>();
	}
	
	// Update is called once per frame
	void Update () {
		if(anim_time<=Time.time && axe_play){
			Global.TREE+=cost;
			Destroy(tree.transform.parent.gameObject);
			btn_hatchet2.SetActive(false);
			axe_play=false;
			GameObject.Find("Main Camera").GetComponent<Animation>().Stop();
			// ShowGun is called again only if btnGetTree called it before the chop.
			if(isGunShow){
				bt.ShowGun();
			}
			isGunShow=false;
			axe.SetActive(false);
		}
		if(anim_time>Time.time){
			GameObject.Find("Main Camera").GetComponent<Animation>().Play("axe");
		}
	}
	void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "hel")
        {
            msgS.HideDamage();
            if (msgS.isMsgShow[16] && msgS.MsgTm[16] < Time.time)
            {
                msgS.isMsgShow[16] = false;
            }
            // AllowLevel rises only when the lake being played equals it, so repeated arrivals raise
            // it once.
            if (Global.Lake == Global.AllowLevel)
            {
                Global.AllowLevel++;
			}
			BuildManager b=GameObject.FindObjectOfType<BuildManager>();
			if(b.enabled){
				bt.ShowBuild();
			}
			if(bt.gun1.activeSelf || bt.gun2.activeSelf){
				bt.ShowGun();
			}
			if(bt.pan_fishing.activeSelf){
				bt.ShowFishing();
			}
			FPSInputControllerMobile fps=GameObject.FindObjectOfType<FPSInputControllerMobile>();
			fps.enabled=false;
			lv.ResetGP();
			Global.isPlaying=false;
        }
		else
		{
		
			// If other has no decor component the access throws, the catch leaves cost at 0, and
			// btnGetTree then does nothing.
			cost=0;
			try
			{
				cost=other.gameObject.GetComponent<decor>().tree_cost;
				tree=other.gameObject;
				if(cost>0) btn_hatchet2.SetActive(true);
			}
			catch
			{
			
			}
		}
		// For two seconds after lv.playtime any noshoot or decor object touched is destroyed
		// outright, a noshoot one through its parent.
		if(Time.time<lv.playtime+2){
		if(other.gameObject.tag=="noshoot" || other.gameObject.tag=="decor"){
			if(other.gameObject.tag=="noshoot"){
				Destroy( GameObject.Find(other.gameObject.transform.parent.name));
				}
			else
				{
				Destroy( GameObject.Find(other.gameObject.name));
				}
			btn_hatchet2.SetActive(false);
			}
		}
	}
	void OnTriggerExit(Collider other) {
		
			btn_hatchet2.SetActive(false);
	}
	public void btnGetTree(){
		// Example: with Global.TREE at 240 and cost 10, 250 is not under max_tree 250, so no chop
		// starts and only message 16 may be hidden.
		if(cost>0 && Global.TREE+cost<max_tree){
			if(bt.gun1.activeSelf || bt.gun2.activeSelf){
				bt.ShowGun();
				isGunShow=true;
			}
	
			axe.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<Animation>().Play("axe");
			anim_time=Time.time+2;
			axe_play=true;
		}
		else if(Global.TREE+cost>=max_tree && msgS.isMsgShow[16] && msgS.MsgTm[16]<Time.time){
			msgS.isMsgShow[16]=false;
		}
		
	}
}
