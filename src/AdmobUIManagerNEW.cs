/*
 * Decides whether and when to show full-screen interstitials, and reacts to Appodeal callbacks.
 * Start runs Init, then compares today with an ad-free end date stored in PlayerPrefs to set
 * Global.ads, and caches an interstitial when ads are on. isAdsShow compares the clock with a
 * stored earliest-next-show minute and second ("amin"/"asec"), which SetTime pushes forward after
 * every show or close. ShowAds arms a 10-second fallback so that Update calls
 * onInterstitialClosed, which loads the scene named by level, even if the close callback never
 * arrives. A failed load schedules one retry through timer_fail.
 */
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class AdmobUIManagerNEW : MonoBehaviour, IInterstitialAdListener, IBannerAdListener, INonSkippableVideoAdListener, IRewardedVideoAdListener, IPermissionGrantedListener
{
	private void Awake()
	{
		// Awake runs before Start, so the permission request is made before Init configures and
		// initializes the SDK; the answers come back to writeExternalStorageResponse and
		// accessCoarseLocationResponse.
		Appodeal.requestAndroidMPermissions(this);
	}

	/// <summary>
	/// Called once from Start; every setter runs before Appodeal.initialize, and the callbacks are
	/// registered right after it.
	/// </summary>
	public void Init()
	{
		Appodeal.setLogLevel(Appodeal.LogLevel.None);

		//Set your testing if necessary
		Appodeal.setTesting(false);

		//Here you can set up custom fields for gender, age and other self-determined user parameters.

		UserSettings settings = new UserSettings ();
		settings.setAge(25).setGender (UserSettings.Gender.OTHER).setUserId("best_user_ever");
		Appodeal.disableNetwork ("appnext");
		Appodeal.disableNetwork ("amazon_ads", Appodeal.BANNER);

		//Also in the case of Android you may not ask about permissions to access geoposition
		//and write on the sd-card
		Appodeal.disableLocationPermissionCheck();
		Appodeal.disableWriteExternalStoragePermissionCheck();

		//Trigger the loaded callback for precached interstitials too
		Appodeal.setTriggerOnLoadedOnPrecache(Appodeal.INTERSTITIAL, true);

		//Enabling SmartBanners
		Appodeal.setSmartBanners(true);
		//Disable Banner animation
		Appodeal.setBannerAnimation(false);
		//Use 728x90 banners on tablets
		//Doesn't work if SmartBanners are enabled
		Appodeal.setTabletBanners(false);
		//Works for AdMob or Mopub banners only
		Appodeal.setBannerBackground(false);
		//Set whether or not your app, or portions of your app, is directed at children
		//for purposes of the Children's Online Privacy Protection Act (COPPA).
		//https://developers.google.com/mobile-ads-sdk/docs/admob/targeting#coppa
		//https://www.mopub.com/legal/coppa/
		Appodeal.setChildDirectedTreatment(false);
		//Enable mute for video ads when sound IO of device has been changed to "mute" value
		Appodeal.muteVideosIfCallsMuted(true);
		//Turn off automatic caching
		Appodeal.setAutoCache(Appodeal.INTERSTITIAL, false);
		// Only interstitials are initialized, and with auto caching off, the explicit cache calls
		// in Start, Update, onInterstitialShown and showInterstitial are what load each next ad.
		Appodeal.initialize (appKey,Appodeal.INTERSTITIAL);
		Appodeal.setBannerCallbacks(this);
		Appodeal.setInterstitialCallbacks(this);
		Appodeal.setRewardedVideoCallbacks(this);

		//Supported types: Boolean, Integer, Double, String
		Appodeal.setCustomRule ("newBoolean", true);
		Appodeal.setCustomRule ("newInt", 1234567890);
		Appodeal.setCustomRule ("newDouble", 123.123456789);
		Appodeal.setCustomRule ("newString", "newStringFromSDK");
	}

	float timez;
	bool ads = false;

	float tt;

	void Start ()
	{
		Init();
		float al, amo, yo;
		// Today's month, year and day are parsed as floats to compare with the floats kept in
		// PlayerPrefs.
		amo = float.Parse(System.DateTime.Now.ToString("MM"));
		yo = float.Parse(System.DateTime.Now.ToString("yyyy"));
		al = float.Parse(System.DateTime.Now.ToString("dd"));
		// && binds tighter than ||, so the stored end date is reset either when nothing was saved
		// yet (GetFloat returns 0 for a missing key) or when the stored month and year fall within
		// the second clause's limits.
		if (PlayerPrefs.GetFloat("noads_day") == 0 && PlayerPrefs.GetFloat("noads_month") == 0 && PlayerPrefs.GetFloat("noads_year") == 0 || PlayerPrefs.GetFloat("noads_month") <= 12 && PlayerPrefs.GetFloat("noads_year") <= 2016)
		{
			PlayerPrefs.SetFloat("noads_day", 31);
			PlayerPrefs.SetFloat("noads_month", 3);
			PlayerPrefs.SetFloat("noads_year", 2017);
		}
		// Ads are on (1) only once today is past the stored end date, compared by year, then
		// month, then day. Example: end day 15 of month 6 in the current year gives 0 on the 15th
		// of month 6, and 1 on the 16th or in month 7.
		if(yo > PlayerPrefs.GetFloat("noads_year"))
		{
			Global.ads = 1 ;
		}
		else if(yo < PlayerPrefs.GetFloat("noads_year"))
		{
			Global.ads = 0;
		}
		else if(yo == PlayerPrefs.GetFloat("noads_year"))
		{
			if(amo < PlayerPrefs.GetFloat("noads_month"))
			{
				Global.ads = 0 ;
			}
			else if(amo > PlayerPrefs.GetFloat("noads_month"))
			{
				Global.ads = 1 ;
			}
			if(amo == PlayerPrefs.GetFloat("noads_month"))
			{
				if(al <= PlayerPrefs.GetFloat("noads_day"))
				{
					Global.ads = 0 ;
				}
				else if(al > PlayerPrefs.GetFloat("noads_day"))
				{
					Global.ads = 1 ;
				}
			}
			}

		// Current second and minute; they are saved below only when the stored launch time is
		// stale.
		asec = int.Parse(System.DateTime.Now.ToString("ss"));
		amin = int.Parse(System.DateTime.Now.ToString("mm"));
		float day, month, hour, min;
		month = float.Parse(System.DateTime.Now.ToString("MM"));
		day = float.Parse(System.DateTime.Now.ToString("dd"));
		// "hh" is the 12-hour clock hour.
		hour = float.Parse(System.DateTime.Now.ToString("hh"));
		min = float.Parse(System.DateTime.Now.ToString("mm"));

		
		if (Global.ads == 1) {
			// A launch more than 3 minutes, or an hour, day or month, after the last recorded one
			// makes the next allowed show time "now". At this point time0 still holds its initial
			// 15, and that value is saved as the first delay.
			if (PlayerPrefs.GetFloat ("last_day") != day || PlayerPrefs.GetFloat ("last_month") != month || PlayerPrefs.GetFloat ("last_hour") != hour || Mathf.Abs (PlayerPrefs.GetFloat ("last_min") - min) > 3) {

				PlayerPrefs.SetFloat ("last_day", day);
				PlayerPrefs.SetFloat ("last_month", month);
				PlayerPrefs.SetFloat ("last_hour", hour);
				PlayerPrefs.SetFloat ("last_min", min);
				PlayerPrefs.SetInt ("time0", time0);
				PlayerPrefs.SetInt ("amin", amin);
				PlayerPrefs.SetInt ("asec", asec);

			}
			// Nothing loads by itself, so a cache starts when no interstitial is loaded or only a
			// precache one is.
			if((!Appodeal.isLoaded(Appodeal.INTERSTITIAL) || Appodeal.isPrecache(Appodeal.INTERSTITIAL)))
			{
				Appodeal.cache(Appodeal.INTERSTITIAL);
				Debug.Log("requestInterstital on start");
			}
		}
		// A missing "time0" key yields 0, so the first SetTime call would then add no delay.
		time0 = PlayerPrefs.GetInt("time0");
	}

	float timer_fail;
	void Update()
	{
		// True only in the last second before the deadline set on a failed load, so the retry runs
		// once, 5 to 6 seconds after the failure, and timer_fail is cleared.
		if (timer_fail > 0 && timer_fail > Time.time && timer_fail < Time.time + 1)
		{
			timer_fail = 0;
			Appodeal.cache(Appodeal.INTERSTITIAL);
		}
		// If 10 seconds pass after ShowAds without onInterstitialShown clearing timer, the close
		// handler still runs and changes the scene.
		if (timer > 0 && Time.time > timer)
		{
			onInterstitialClosed();
		}
	}

	/// <summary>
	/// time0 is the delay in seconds used by the next SetTime; after that call, every later delay
	/// is time1.
	/// </summary>
	int time0 = 15;
	int time1 = 90;
	public void ShowAds()
	{
		// SetTime moves the next allowed show time forward at once, and timer arms the Update
		// fallback.
		Appodeal.show (Appodeal.INTERSTITIAL);
		SetTime();
		timer = Time.time + 10;
		Debug.Log ("show interstatial: " + PlayerPrefs.GetInt("amin")+ ":" +  PlayerPrefs.GetInt("asec"));
	}
	int asec;
	int amin;
	/// <summary>
	/// True only when ads are on, an interstitial is loaded and the clock has passed the stored
	/// amin:asec. A stored minute above 50 with a current minute below 10 counts as passed: stored
	/// 58:30 and now 02:10 give true, while stored 12:40 and now 12:40 give false. A stored minute
	/// below 10 with a current minute above 50 has wrapped past the hour and is still ahead: stored
	/// 01:20 and now 58:40 give false. Hours are not compared.
	/// </summary>
	public bool isAdsShow()
	{
		if (Global.ads == 1 && Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			asec = int.Parse (System.DateTime.Now.ToString ("ss"));
			amin = int.Parse (System.DateTime.Now.ToString ("mm"));
			if ((PlayerPrefs.GetInt ("amin") < amin && !(amin > 50 && PlayerPrefs.GetInt ("amin") < 10)) || ((amin < 10 && PlayerPrefs.GetInt ("amin") > 50)))
			{
				return true;
			} 
			else if (PlayerPrefs.GetInt ("amin") == amin && PlayerPrefs.GetInt ("asec") < asec)
			{
				return true;
			}
		}
		return false;
	}
	float timer;
	public string level;
	/// <summary>
	/// Also reached from Update's fallback; clearing timer stops it from firing again. In "menu",
	/// level "preloader" loads preloader and "quit" quits; in any other scene, "menu" or "quit"
	/// load menu and "preloader" loads preloader. Any other level changes nothing.
	/// </summary>
	public void onInterstitialClosed()
	{
		SetTime ();
		Debug.Log("Interstitial closed");
		timer = 0;
		switch (Application.loadedLevelName) {
		case "menu":
			if (level == "preloader") {
				Application.LoadLevel ("preloader");
			}
			if (level == "quit") {
				Application.Quit ();
			}
			break;
		default:
			if (level == "menu" || level == "quit") {
				Application.LoadLevel ("menu");
			} 
			if (level == "preloader") {
				Application.LoadLevel ("preloader");
			}
			break;
		}
	}

	/// <summary>
	/// Stores now plus time0 seconds, carrying whole minutes. Example: now 10:50 with time0 90
	/// gives 140, which is above 119, so amin becomes 12 and asec becomes 21. A minute above 59
	/// wraps by subtracting 60.
	/// </summary>
	void SetTime()
	{
		asec = int.Parse (System.DateTime.Now.ToString ("ss"));
		amin = int.Parse (System.DateTime.Now.ToString ("mm"));
		PlayerPrefs.SetInt ("amin", amin);
		if (asec + time0 > 239)
		{
			PlayerPrefs.SetInt ("amin", amin+4);
			PlayerPrefs.SetInt ("asec", asec + time0 - 239);
		}
		else if (asec + time0 > 179)
		{
			PlayerPrefs.SetInt ("amin", amin+3);
			PlayerPrefs.SetInt ("asec", asec + time0 - 179);
		}
		else if (asec + time0 > 119)
		{
			PlayerPrefs.SetInt ("amin", amin+2);
			PlayerPrefs.SetInt ("asec", asec + time0 - 119);
		}
		else if (asec + time0 > 60)
		{
			PlayerPrefs.SetInt ("amin", amin+1);
			PlayerPrefs.SetInt ("asec", asec + time0 - 60);
		}
		else
		{
			PlayerPrefs.SetInt ("asec", asec + time0);
		}
		if(PlayerPrefs.GetInt("amin") > 59)
		{
			PlayerPrefs.SetInt ("amin", PlayerPrefs.GetInt("amin") - 60);
		}

		// From here on, both the field and PlayerPrefs use time1 as the delay.
		PlayerPrefs.SetInt ("time0", time1);
		time0 = time1;
	}

	public void onInterstitialFailedToLoad()
	{
		Debug.Log("interstitialFailedToReceiveAdEvent: ");	
		// Update retries the cache once, in the second before this deadline.
		timer_fail = Time.time + 6;
	}
	
	private void interstitialLeavingApplicationEvent()
	{
		Debug.Log("interstitialLeavingApplicationEvent");
	}
	
	public void onInterstitialShown()
	{		Debug.Log("interstitialPresentingScreenEvent");
		// With the ad on screen, the next ad starts loading and the fallback is cancelled, so the
		// scene change waits for the real close.
		Appodeal.cache(Appodeal.INTERSTITIAL);
		timer = 0;
	}
	/// <summary>
	/// Shows only a fully loaded, non-precache interstitial; otherwise it starts a load and shows
	/// nothing. Unlike ShowAds, it sets no times or fallback.
	/// </summary>
	public void showInterstitial()
	{
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL) && !Appodeal.isPrecache(Appodeal.INTERSTITIAL))
		{
			Appodeal.show(Appodeal.INTERSTITIAL);
		}
		else
		{
			Appodeal.cache(Appodeal.INTERSTITIAL);
		}
	}
	
	public void onInterstitialLoaded(bool isPrecache)
	{
		Debug.Log("Interstitial loaded");
	}

	public void onBannerLoaded(bool isPrecache)
	{
		Debug.Log("Banner loaded, isPrecache:" + isPrecache);
	}
	public void onBannerFailedToLoad()
	{
		Debug.Log("Banner failed");
	}
	public void onBannerShown()
	{
		Debug.Log("Banner opened");
	}
	public void onBannerClicked()
	{
		Debug.Log("banner clicked");
	}
	public void onInterstitialClicked()
	{
		Debug.Log("Interstitial clicked");
	}
	public void onNonSkippableVideoLoaded()
	{
		Debug.Log("NonSkippable Video loaded");
	}
	public void onNonSkippableVideoFailedToLoad()
	{
		Debug.Log("NonSkippable Video failed to load");
	}
	public void onNonSkippableVideoShown()
	{
		Debug.Log("NonSkippable Video opened");
	}
	public void onNonSkippableVideoClosed(bool isFinished)
	{
		Debug.Log("NonSkippable Video, finished:" + isFinished);
	}
	public void onNonSkippableVideoFinished()
	{
		Debug.Log("NonSkippable Video finished");
	}
	public void onRewardedVideoLoaded()
	{
		Debug.Log("Rewarded Video loaded");
	}
	public void onRewardedVideoFailedToLoad()
	{
		Debug.Log("Rewarded Video failed to load");
	}
	public void onRewardedVideoShown()
	{
		Debug.Log("Rewarded Video opened");
	}
	public void onRewardedVideoClosed(bool isFinished)
	{
		Debug.Log("Rewarded Video closed, finished:" + isFinished);
	}
	public void onRewardedVideoFinished(int amount, string name)
	{
		Debug.Log("Rewarded Video Reward: "  + amount + " " + name);
	}

	/// <summary>
	/// A result of 0 means granted; any other value is logged as refused.
	/// </summary>
	public void writeExternalStorageResponse(int result)
	{
		if (result == 0)
			Debug.Log("WRITE_EXTERNAL_STORAGE permission granted");
		else
			Debug.Log("WRITE_EXTERNAL_STORAGE permission grant refused");
	}

	public void accessCoarseLocationResponse(int result)
	{
		if (result == 0)
			Debug.Log("ACCESS_COARSE_LOCATION permission granted");
		else
			Debug.Log("ACCESS_COARSE_LOCATION permission grant refused");
	}

	private string appKey = "YOUR_APPODEAL_APP_KEY";
	private string interstitialLabel = "CACHE INTERSTITIAL";
}
