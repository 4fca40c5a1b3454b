/*
 * Drives the options window. Opening it writes localized labels onto the "settings_txt" texts in
 * name order, loads current settings into pending fields and redraws the indicator sprites through
 * PreSet. The button handlers change pending values, or change difficulty, help and language
 * directly, and then redraw. Submit commits language and sound, and if the graphics level changed
 * outside the menu scene it resets and reloads the level. Closing returns to the main menu.
 */
using UnityEngine;
using System.Linq;

public class options : MonoBehaviour {
	
	public GameObject wndOptions,
	graf1,graf2,graf3,graf4,graf5,
	diff1,diff2,diff3,diff4,diff5,
	bLng,bSound,bHelp,bAds;
	
	private int pref_lang,pref_graf,pref_Snd;
	private float t;
	private bool startset;


	lng ln;


	bool hidebanner;
	// Use this for initialization
	void Start () {
		ln =(lng)FindObjectOfType(typeof(lng));
	}

	void StartSet(){

		pref_lang=PlayerPrefs.GetInt("LANGUAGE");
		pref_graf =Global.GRAF1;
		pref_Snd=Global.SFX;

		startset=true;

	}
	
	// Update is called once per frame
	void Update () {

		// Loads the pending settings once when the window is open in the menu scene; onOptionsShow
		// clears startset so the next opening reloads them.
		if(Application.loadedLevelName=="menu" && wndOptions.activeSelf && startset==false)StartSet();
	}


	public void onGraf()
	{

		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();

		// The ninth character of the clicked button's name must be a digit; graphics level is that
		// digit plus one, so '2' gives 3.
		pref_graf=System.Convert.ToInt32(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name.Substring(8,1))+1;

		PreSet();
	}

	public void btnDiff()
	{
		if(PlayerPrefs.GetInt("SFX")==0) 
			GameObject.Find("click5").GetComponent<AudioSource>().Play();
		
		
		// Unlike onGraf there is no +1 here, so difficulty runs 0 to 4.
		Global.diff=System.Convert.ToInt32(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name.Substring(8,1));
		PreSet();
	}

	public void onSound()
	{
		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();

		// 0 means sound on, matching the check sprite in PreSet.
		if(pref_Snd==1) pref_Snd=0;
		else pref_Snd=1;


		PreSet();
	}

	public void onBLng()
	{
		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();

		// Toggles between 1 and 2; any other value becomes 1. The new language applies at once,
		// and the window is reopened so its labels are rewritten.
		if(pref_lang==1) pref_lang=2;
		else pref_lang=1;

		Global.LANGUAGE = pref_lang;

		// Stores the player's display name in the new language.
		PlayerPrefs.SetString("manname", ln.L.w[Global.LANGUAGE ,12,13]);

		onOptionsShow();
	}

	public void onHelp()
	{
		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();

		if(Global.NeedHelp==0) Global.NeedHelp=1;
		else Global.NeedHelp=0;
		



		PreSet();
	}

	public void onAds()
	{
		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();


		//NO ADS
			wndOptions.SetActive(false);
			// Opening the shop hides the options window first.
			FindObjectOfType<shop>().ShowShop();
		//NO ADS

				
		PreSet();
	}

	public void onOptionsSubmit()
	{
		if(Global.SFX==0) GameObject.Find("click5").GetComponent<AudioSource>().Play();

		Global.LANGUAGE = pref_lang;
		Global.SFX = pref_Snd;
		PlayerPrefs.SetInt("Snd", pref_Snd);
		

		// A graphics change only rebuilds the level outside the "menu" scene; in the menu the new
		// value is simply stored.
		if(Global.GRAF1 != pref_graf)
		{
			Global.GRAF1 = pref_graf;
			
			if(Application.loadedLevelName!="menu"){
				FindObjectOfType<levels>().LevelReset();
				FindObjectOfType<levels>().LoadLevel();
				
			}
		}
		
		onOptionsClose();
	}

	public void onOptionsClose()
	{
		if(PlayerPrefs.GetInt("SFX")==0) 
			GameObject.Find("click5").GetComponent<AudioSource>().Play();

		wndOptions.SetActive(false);

		FindObjectOfType<UI_shooter>().wndMainMenu.SetActive(true);

	}

	public void onOptionsShow()
	{
		
		ln.L.w = FindObjectOfType<lng>().L.w;

		startset=false;

		foreach(GameObject g in GameObject.FindGameObjectsWithTag("wnd")) g.SetActive(false);
		
		if(PlayerPrefs.GetInt("SFX")==0) 
			GameObject.Find("click5").GetComponent<AudioSource>().Play();



		wndOptions.SetActive(true);

		int i = 0;

		foreach(GameObject g in GameObject.FindGameObjectsWithTag("settings_txt").OrderBy(go=>go.name).ToArray())
		{
			g.GetComponent<UnityEngine.UI.Text>().text = ln.L.w[Global.LANGUAGE ,38,i] ;
			i++;
		}

		StartSet();
		PreSet();

	}

	/// <summary>
	/// Redraws every indicator from the pending and global values. Graphics and difficulty share
	/// one indicator image each, showing ind1 to ind5; values outside the range leave the sprite as
	/// it was.
	/// </summary>
	public void PreSet()
	{
		//GRAFIC


		if(Global.NeedHelp==0) bHelp.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_cross");
		else bHelp.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_check");

		if(CheckAds()) bAds.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_cross");
		else bAds.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_check");




		if(pref_lang==2)bLng.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_eng");
		else bLng.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ru");



		if(pref_Snd==0) bSound.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_check");
		else bSound.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_cross");
		
		switch(pref_graf)
		{
			case 1: graf1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind1"); break;
			case 2: graf1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind2"); break;	
			case 3: graf1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind3"); break;
			case 4: graf1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind4"); break;
			case 5: graf1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind5"); break;
			default: break;			
		}
		
		switch(Global.diff)
		{
		
		case 0: diff1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind1"); break;
		case 1: diff1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind2"); break;
		case 2: diff1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind3"); break;
		case 3: diff1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind4"); break;
		case 4: diff1.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("wndopt/options_ind5"); break;
		default: break;			
		}



	}

	/// <summary>
	/// Returns true once today's date is later than the stored "noads" day, month and year, which
	/// are seeded with a default when all three are zero. The checks run in order, so later
	/// conditions override earlier ones, giving a year, then month, then day comparison. For
	/// example, the same year and month with today one day later returns true.
	/// </summary>
	public bool CheckAds()
	{

		bool ret=false;

		float d,m,y;

		//NO ADS

		m=float.Parse(System.DateTime.Now.ToString("MM"));
		y=float.Parse(System.DateTime.Now.ToString("yyyy"));
		d=float.Parse(System.DateTime.Now.ToString("dd"));

		if(PlayerPrefs.GetFloat("noads_day")==0 && PlayerPrefs.GetFloat("noads_month")==0 && PlayerPrefs.GetFloat("noads_year")==0){PlayerPrefs.SetFloat("noads_day",14); PlayerPrefs.SetFloat("noads_month",5); PlayerPrefs.SetFloat("noads_year",2016);}

		if(y > PlayerPrefs.GetFloat("noads_year")) ret=true;
		
		if(y < PlayerPrefs.GetFloat("noads_year"))ret=false;

		if(y == PlayerPrefs.GetFloat("noads_year") && m < PlayerPrefs.GetFloat("noads_month")) ret=false;

		if(y == PlayerPrefs.GetFloat("noads_year") && m > PlayerPrefs.GetFloat("noads_month")) ret=true;

		if(y == PlayerPrefs.GetFloat("noads_year") && m == PlayerPrefs.GetFloat("noads_month") && d <= PlayerPrefs.GetFloat("noads_day")) ret=false;

		if(y == PlayerPrefs.GetFloat("noads_year") && m == PlayerPrefs.GetFloat("noads_month") && d > PlayerPrefs.GetFloat("noads_day")) ret=true;



		//NO ADS



		return ret;
	}
}
