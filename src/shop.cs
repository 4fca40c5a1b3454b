/*
 * Runs the in-game shop: real-money products go through Google Play billing, while wobblers and
 * baits are bought with Global.MONEY. Button handlers read an item index from a digit in the
 * clicked object's name and grant the item by setting Global flags or counters. They then call
 * ShowThanks and one of the two refresh methods, which relabel the shared shop texts and set which
 * img_car buttons can be pressed. OnEnable registers the purchase callback and OnDisable removes
 * it, so purchases are handled only while the component is enabled.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class shop : MonoBehaviour {
	public GameObject wnd01;
	
	private string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	/// <summary>
	/// Costs of wobbler items 0 to 4 in Global.MONEY units, also used to grey out their buttons.
	/// </summary>
	private int[] wobbler_prices = {20,30,50,70,95};
	public GameObject wnd_baits;
	
	private UI_shooter ui;
	lng ln;
	public GameObject wnd_shop;
	public GameObject wnd_equipment;
	void OnEnable(){
		
		GoogleIAB.init( key );
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		ui		=	FindObjectOfType<UI_shooter>();
		ln		=	FindObjectOfType<lng>();
	}
	void OnDisable () {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}
	void Start () {
		ui		=	FindObjectOfType<UI_shooter>();
		GoogleIAB.init( key );
	}
	void purchaseSucceededEvent( GooglePurchase purchase ){
		float dd;
		// The no-ads expiry is extended from whichever is later, today or the stored expiry. If
		// the stored year is later, month becomes 0 so the next check adopts the stored month, and
		// day becomes 0 so the stored day is adopted too.
		float	mm	=	float.Parse(System.DateTime.Now.ToString("MM"));
		float	yy	=	float.Parse(System.DateTime.Now.ToString("yyyy"));
		dd			=	float.Parse(System.DateTime.Now.ToString("dd"));
		if(PlayerPrefs.GetFloat("noads_year")>yy){
			yy	=	PlayerPrefs.GetFloat("noads_year");
			mm	=	0;
		}
		if(PlayerPrefs.GetFloat("noads_year")==yy && PlayerPrefs.GetFloat("noads_month")>mm){
			mm	=	PlayerPrefs.GetFloat("noads_month");
			dd	=	0;
		}
		if(PlayerPrefs.GetFloat("noads_year")==yy && PlayerPrefs.GetFloat("noads_month")==mm && PlayerPrefs.GetFloat("noads_day")>dd){
			dd	=	PlayerPrefs.GetFloat("noads_day");
		}
		switch(purchase.productId){
			case "prod1":
				Global.SECOND_GUN	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,32]);
				break;
			case "prod2":
				
				// Three months are added, and a day past 28 moves to day 1 so the new month surely
				// has that day. Day 30 of month 11 becomes day 1 of month 14, then month 2 of the
				// next year.
				if(dd>28f){
					dd=1f;
					mm+=3f;
				}else {
					mm+=3f;
				}
				if(mm>12f){
					yy++;
					mm-=12;
				}
				PlayerPrefs.SetFloat("noads_day",dd);
				PlayerPrefs.SetFloat("noads_month",mm);
				PlayerPrefs.SetFloat("noads_year",yy);
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,27]+"  "+Mathf.Floor(yy).ToString()+"-"+Mathf.Floor(mm).ToString()+"-"+Mathf.Floor(dd).ToString());
				break;
			case "prod3":
				Global.OPEN_LEVELS	=	1;
				Global.AllowLevel	=	7;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,34]);
				break;
			case "prod4":
				// Adds one year to the computed base date.
				yy++;
				PlayerPrefs.SetFloat("noads_day",dd);
				PlayerPrefs.SetFloat("noads_month",mm);
				PlayerPrefs.SetFloat("noads_year",yy);
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,29]+"  "+Mathf.Floor(yy).ToString()+"-"+Mathf.Floor(mm).ToString()+"-"+Mathf.Floor(dd).ToString());
				break;
			case "prod5":
				Global.ENDLESS_AMO	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,36]);
				break;
			case "prod6":
				Global.ENDLESS_BAIT	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,37]);
				break;
		}
		
		// Every purchase is consumed so the same product can be bought again.
		GoogleIAB.consumeProduct( purchase.productId );
	}
	
	/// <summary>
	/// Applies the same grants as purchaseSucceededEvent from a product id string, without going
	/// through billing and without consuming anything.
	/// </summary>
	void purchaseTest(string purchase){
		float dd;
		float	mm	=	float.Parse(System.DateTime.Now.ToString("MM"));
		float	yy	=	float.Parse(System.DateTime.Now.ToString("yyyy"));
		dd			=	float.Parse(System.DateTime.Now.ToString("dd"));
		if(PlayerPrefs.GetFloat("noads_year")>yy){
			yy	=	PlayerPrefs.GetFloat("noads_year");
		}
		if(PlayerPrefs.GetFloat("noads_year")==yy && PlayerPrefs.GetFloat("noads_month")>mm){
			mm	=	PlayerPrefs.GetFloat("noads_month");
		}
		if(PlayerPrefs.GetFloat("noads_year")==yy && PlayerPrefs.GetFloat("noads_month")==mm && PlayerPrefs.GetFloat("noads_day")>dd){
			dd	=	PlayerPrefs.GetFloat("noads_day");
		}
		switch(purchase){
			case "prod1":
				Global.SECOND_GUN	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,32]);
				break;
			case "prod2":
				
				if(dd>28f){
					dd=1f;
					mm+=3f;
				}else {
					mm+=3f;
				}
				if(mm>12f){
					yy++;
					mm-=12;
				}
				PlayerPrefs.SetFloat("noads_day",dd);
				PlayerPrefs.SetFloat("noads_month",mm);
				PlayerPrefs.SetFloat("noads_year",yy);
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,27]+"  "+Mathf.Floor(yy).ToString()+"-"+Mathf.Floor(mm).ToString()+"-"+Mathf.Floor(dd).ToString());
				break;
			case "prod3":
				Global.OPEN_LEVELS	=	1;
				Global.AllowLevel	=	7;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,34]);
				break;
			case "prod4":
				yy++;
				PlayerPrefs.SetFloat("noads_day",dd);
				PlayerPrefs.SetFloat("noads_month",mm);
				PlayerPrefs.SetFloat("noads_year",yy);
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,29]+"  "+Mathf.Floor(yy).ToString()+"-"+Mathf.Floor(mm).ToString()+"-"+Mathf.Floor(dd).ToString());
				break;
			case "prod5":
				Global.ENDLESS_AMO	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,36]);
				break;
			case "prod6":
				Global.ENDLESS_BAIT	=	1;
				ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,37]);
				break;
		}
	}
	//eq_bait
	public void btnEqBait(){
		// Switches between the equipment and bait panels and refreshes the one now shown.
		if(wnd_equipment.activeSelf) {
			wnd_equipment.SetActive(false);		
			wnd_baits.SetActive(true);
			ShowShopOpenedButtonWobblers();
		}
		else{
			wnd_equipment.SetActive(true);
			wnd_baits.SetActive(false);
			ShowShopOpenedButton();
		}
	}
	
	public void btnShopAllBtn (){
		if(PlayerPrefs.GetInt("Snd")==0)
		GameObject.Find("money").GetComponent<AudioSource>().Play();
		// The tenth character of the clicked button's name is the product number, so a 3 there
		// requests prod3. The sound plays when the Snd setting is 0.
		int	cnt	=	System.Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(9,1));
		GoogleIAB.init( key );
		GoogleIAB.purchaseProduct("prod"+cnt.ToString());


	}
	
	public void btnShopAllBtnWobblers (){
		// The thirteenth character indexes wobbler_prices and picks Wobbler6 to Wobbler10, so
		// index 2 costs 50. The thanks message uses entry 47 plus the index.
		int cnt	=	System.Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(12,1));
		
		
		if(Global.MONEY>=wobbler_prices[cnt]){
			if(PlayerPrefs.GetInt("Snd")==0)
			GameObject.Find("money").GetComponent<AudioSource>().Play();
			Global.MONEY	-=	wobbler_prices[cnt];
			if(cnt==0)Global.Wobbler6	=	1;
			if(cnt==1)Global.Wobbler7	=	1;
			if(cnt==2)Global.Wobbler8	=	1;
			if(cnt==3)Global.Wobbler9	=	1;
			if(cnt==4)Global.Wobbler10	=	1;
			ShowShopOpenedButtonWobblers();
			ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,47+cnt]);
			}else{
				if(PlayerPrefs.GetInt("Snd")==0)
				GameObject.Find("wrong").GetComponent<AudioSource>().Play();
				ShowShopOpenedButtonWobblers();
			}
	}
	public void btnShopAllBtnBaits (){
		// The eleventh character picks the bait: 0 to 3 add 10 of a bait for 1 money, and any
		// higher value adds 3 MalekCnt for 2. Affordability comes from
		// ShowShopOpenedButtonWobblers, which disables these buttons when money is below their
		// price.
		int cnt	=	System.Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(10,1));
		if(PlayerPrefs.GetInt("Snd")==0)
		GameObject.Find("money").GetComponent<AudioSource>().Play();
		if(cnt<4){
			if(cnt==0)Global.MormishCnt	+=	10;	
			if(cnt==1)Global.OparishCnt	+=	10;	
			if(cnt==2)Global.MotilCnt		+=	10;	
			if(cnt==3)Global.KukuruzaCnt	+=	10;	
			Global.MONEY--;
			ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,42+cnt]);
			ShowShopOpenedButtonWobblers();
		}else
		{
			Global.MONEY		-=	2;	
			Global.MalekCnt		+=	3;	
			ShowThanks(FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,46]);
			ShowShopOpenedButtonWobblers();
		}
	}

	/// <summary>
	/// Opens the thanks window and appends str to the localized prefix in wnd0_txt2.
	/// </summary>
	void ShowThanks (string str){
		wnd01.SetActive(true);
		GameObject.Find("btnResultText").GetComponent<Text>().text	=	FindObjectOfType<lng>().L.w[Global.LANGUAGE,48,1];
		GameObject.Find("ttl_wnd0").GetComponent<Text>().text				=	FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,34];
		GameObject.Find("wnd0_txt2").GetComponent<Text>().text				=	FindObjectOfType<lng>().L.w[Global.LANGUAGE,49,35]+str;		
	}
	public void CloseThanks (){
		wnd01.SetActive(false);
	}
	
	public	void ShowShop (){   
		// Opening closes any other UI window first, and closing brings the main menu back. After
		// the toggle, the new state decides which panel gets refreshed.
		if(!wnd_shop.activeSelf)
		ui.WndClose();
		if(wnd_shop.activeSelf){
			FindObjectOfType<btn_main>().menu.SetActive(true);
		}
		wnd_shop.SetActive(!wnd_shop.activeSelf);
		if(wnd_baits.activeSelf && wnd_shop.activeSelf)ShowShopOpenedButtonWobblers();
		else if(wnd_shop.activeSelf)
		ShowShopOpenedButton();
	} 
	
	
	public void ShowShopOpenedButton (){
		int st=30;
		// Texts tagged shop are filled in name order starting from entry 30 of group 10, so their
		// names decide which label each one gets.
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("shop").OrderBy(go=>go.name).ToArray()){
			go.GetComponent<Text>().text				=	FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,st];
			st++;
		}
		GameObject[] 	img_car			=	GameObject.FindGameObjectsWithTag("img_car").OrderBy(go=>go.name).ToArray();
		if(img_car.Length>0){
		
		// Owned products disable their buttons at positions 0, 2, 4 and 5 of the name-sorted
		// img_car list and show the matching wood images.
		if(Global.SECOND_GUN==1){
		img_car[0].GetComponent<Button>().interactable		=	false;
		}
		if(Global.OPEN_LEVELS==1){
		img_car[2].GetComponent<Button>().interactable		=	false;
		}
		if(Global.ENDLESS_AMO==1){
		img_car[4].GetComponent<Button>().interactable		=	false;
		}
		if(Global.ENDLESS_BAIT==1){
		img_car[5].GetComponent<Button>().interactable		=	false;
		}
		}
		
		 img_car			=	GameObject.FindGameObjectsWithTag("wood").OrderBy(go=>go.name).ToArray();
		if(img_car.Length>0){
		if(Global.SECOND_GUN==1){
		img_car[0].GetComponent<Image>().enabled		=	true;
		img_car[1].GetComponent<Image>().enabled		=	true;
		}
		if(Global.OPEN_LEVELS==1){
		img_car[2].GetComponent<Image>().enabled		=	true;
		img_car[3].GetComponent<Image>().enabled		=	true;
		
		}
		if(Global.ENDLESS_AMO==1){
		img_car[4].GetComponent<Image>().enabled		=	true;
		img_car[5].GetComponent<Image>().enabled		=	true;
		}
		if(Global.ENDLESS_BAIT==1){
		img_car[5].GetComponent<Image>().enabled		=	true;
		img_car[6].GetComponent<Image>().enabled		=	true;
		}
		}
	}
	
	
	public void ShowShopOpenedButtonWobblers (){
		int st=40;
		// Same labelling as ShowShopOpenedButton, starting from entry 40.
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("shop").OrderBy(go=>go.name).ToArray()){
			go.GetComponent<Text>().text				=	FindObjectOfType<lng>().L.w[Global.LANGUAGE,10,st];
			st++;
		}
		GameObject[] 	img_car			=	GameObject.FindGameObjectsWithTag("img_car").OrderBy(go=>go.name).ToArray();
		// All buttons are re-enabled first so a refresh after earning money clears earlier
		// greying. Then positions 0 to 3 need 1 money and position 4 needs 2. Positions 5 to 9 are
		// disabled when their wobbler is owned or costs more than Global.MONEY.
		foreach(GameObject go in img_car) go.GetComponent<Button>().interactable	=	true;
		for(int i=0;i<3;i++)
		if(Global.MONEY<1) {
			img_car[i].GetComponent<Button>().interactable		=	false;
		}
		if(Global.MONEY<2){
			img_car[4].GetComponent<Button>().interactable		=	false;
		}
		if(Global.MONEY<1)
		img_car[3].GetComponent<Button>().interactable		=	false;
				if(img_car.Length>0){
				if(Global.Wobbler6==1 || Global.MONEY<wobbler_prices[0] )
				img_car[5].GetComponent<Button>().interactable		=	false;
				if(Global.Wobbler7==1 || Global.MONEY<wobbler_prices[1] )
				img_car[6].GetComponent<Button>().interactable		=	false;
				if(Global.Wobbler8==1 || Global.MONEY<wobbler_prices[2] )
				img_car[7].GetComponent<Button>().interactable		=	false;
				if(Global.Wobbler9==1 || Global.MONEY<wobbler_prices[3] )
				img_car[8].GetComponent<Button>().interactable		=	false;
				if(Global.Wobbler10==1 || Global.MONEY<wobbler_prices[4] )
				img_car[9].GetComponent<Button>().interactable		=	false;
				}
	}
	
	
	}
