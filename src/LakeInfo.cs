/*
 * Shows a window that pages through six lake entries with wrap-around. onStart must run first,
 * because it caches the Lang table that LoadLakeInfo reads.
 */
using UnityEngine;
using UnityEngine.UI;



public class LakeInfo : MonoBehaviour {

	private int n;
	Lang L;

	public GameObject wnd;
	public GameObject ttl;
	public GameObject weight;
	public GameObject desc;
	public GameObject desc2;
	public GameObject img;


	public void onStart() {
		L = FindObjectOfType<lng>().L;
	}

	public void LoadLakeInfo(int num) {
		n = num;
		
		// Each entry takes four consecutive strings from section 21. For num 2 those are indices 9
		// to 12, and the sprite loaded is img_lakes/clean/3.
		ttl.GetComponent<Text>().text = L.w[Global.LANGUAGE,21,num*4+1];
		weight.GetComponent<Text>().text = L.w[Global.LANGUAGE,21,num*4+2];
		desc.GetComponent<Text>().text = L.w[Global.LANGUAGE,21,num*4+3];
		desc2.GetComponent<Text>().text = L.w[Global.LANGUAGE,21,num*4+4];
		Sprite _sprite = Resources.Load<Sprite>("img_lakes/clean/" + (num+1).ToString());
		img.GetComponent<Image>().sprite = _sprite;
	}


	public void onShow() {
		wnd.SetActive (true);
        if (Global.LANGUAGE == 1) {
            GameObject.Find ("btnResultText").GetComponent<Text> ().text = "Следующее";
            GameObject.Find ("btnResultText1").GetComponent<Text> ().text = "Предыдущее";
        }
		n = 0;
		LoadLakeInfo(n);
	}

	public void btnNext() {
		n++;
		// Entries 0 to 5 wrap in both directions, so Next after 5 shows 0.
		if(n>5) n=0;
		LoadLakeInfo(n);
	}

	public void btnPrev() {
		n--;
		if(n<0) n=5;
		LoadLakeInfo(n);
	}	



	public void ClsWnd() {
		wnd.SetActive (false);
	}
}
