/*
 * Handles the UI button callbacks for both the menu scene and the play scenes. It switches the
 * player between gun, building and fishing modes, changes scenes, and sets up the new-game lake
 * and duration choices. Opening one mode turns the others off, either through their own toggle
 * methods or by hiding the guns directly. Most scene-changing buttons first ask the ad manager
 * whether an ad is due; if so they show it and store the target scene on it instead of loading the
 * scene. Selection buttons carry their choice as a single digit inside the clicked object's name,
 * and shared game state lives in Global fields.
 */
using System;
using UnityEngine;
using Prime31;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;


public class btn_main : MonoBehaviour {
	public GameObject gun1;
	
	public GameObject gun2;
	
	public GameObject gun_pan;
	
	public GameObject pan_fishing;
	
	public GameObject btn_door;
	
	public GameObject bur;
	
	public GameObject btn_2gun;
	
	public GameObject type;
	
	public GameObject destr1;
	
	public GameObject setb;
	
	public GameObject rotb;
	
	public GameObject canc1;
	
	public GameObject destr2;
	
	public GameObject canc2;
	
	public GameObject pan1;
	
	public GameObject pan2;
	
	public GameObject pan3;
	
	public GameObject btn_build;
	
	public GameObject btn_gun1;
	
	public GameObject btn_gun2;
	
	public GameObject btn_fishing;
	
	public GameObject btn_map;
	
	public GameObject menu;
	
	public GameObject newGame;

    public string leaderboardID;

	private UI_shooter UI;

	private lng ln;

	private levels lev;

	private DoorScript door;

	private AdmobUIManagerNEW admob;

	private GameObject click5;

	/// <summary>
	/// Price to unlock each lake, indexed by lake number minus one: lake 1 costs 0 and lake 3 costs
	/// 73.
	/// </summary>
	private int[] level_cost = new int[6] { 0, 5, 73, 291, 685, 934 };

    /// <summary>
    /// Caches scene components. The levels component is looked up only outside the menu scene;
    /// inside the menu, a LANGUAGE value of 2 overwrites the single-player button label instead.
    /// </summary>
    private void Start()
    {
		UI = FindObjectOfType<UI_shooter>();
		ln = FindObjectOfType<lng>();
		admob = FindObjectOfType<AdmobUIManagerNEW>();
		if (Application.loadedLevelName != "menu")
		{
			lev = FindObjectOfType<levels>();
		}
		else if (Global.LANGUAGE == 2)
		{
			GameObject.Find("1btn_single_txt").GetComponent<Text>().text = "PLAY";
		}
		door = FindObjectOfType<DoorScript>();
		click5 = GameObject.Find("click5");
    }

    private void Update()
    {
        if (Application.loadedLevelName != "menu")
        {
            // The second-gun button shows only while the second gun is unlocked and gun1 is out
            // without gun2. SetActive(false) runs only when the button is currently shown.
            if (Global.SECOND_GUN == 1 && gun1.activeSelf && !gun2.activeSelf)
            {
                btn_2gun.SetActive(true);
            }
            else if (btn_2gun.activeSelf)
            {
                btn_2gun.SetActive(false);
            }
        }
	}

    public void ShowGun()
    {
		// Before gun1 is shown, build mode and the fishing panel are closed by calling their
		// toggles. Each toggle is called only when its mode is on, so the call can only switch
		// that mode off.
		if (!gun1.activeSelf && !gun2.activeSelf)
		{
			if (FindObjectOfType<BuildManager>().enabled)
			{
				ShowBuild();
			}
			if (pan_fishing.activeSelf)
			{
				ShowFishing();
			}
			gun_pan.SetActive(true);
			gun1.SetActive(true);
		}
		else
		{
			gun_pan.SetActive(false);
			gun2.SetActive(false);
			gun1.SetActive(false);
		}
	}

    public void ChangeGun()
    {
		if (Global.SECOND_GUN == 1)
		{
			gun1.SetActive(false);
			gun2.SetActive(true);
		}
	}

    public void ShowBuild()
    {
		if (!FindObjectOfType<BuildManager>().enabled)
		{
			// Entering build mode hides any visible gun through ShowGun's hide branch, disables
			// mobile movement input and swaps the build button to its exit sprite.
			if (gun1.activeSelf || gun2.activeSelf)
			{
				ShowGun();
			}
			FindObjectOfType<FPSInputControllerMobile>().enabled = false;
			FindObjectOfType<Player>().btn_build_sub.SetActive(true);
			FindObjectOfType<BuildManager>().enabled = true;
			FindObjectOfType<BuildMode>().btn_show_types2();
			btn_build.GetComponent<Image>().sprite = Resources.Load<Sprite>("i/btn_building_exit2");
		}
		else
		{
			FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			FindObjectOfType<Player>().btn_build_sub.SetActive(false);
			FindObjectOfType<BuildManager>().enabled = false;
			FindObjectOfType<BuildMode>().Types.SetActive(false);
			btn_build.GetComponent<Image>().sprite = Resources.Load<Sprite>("i/btn_building");
			// Leaving build mode destroys any object still being placed, so it does not remain in
			// the scene.
			if (FindObjectOfType<BuildMode>().CurrentInstance != null)
			{
				Destroy(FindObjectOfType<BuildMode>().CurrentInstance);
			}
		}
	}

    public void ShowFishing()
    {
		// The panel is flipped first, so the branch below acts on the new state: hidden means
		// leave fishing, shown means enter it.
		pan_fishing.SetActive(!pan_fishing.activeSelf);
		if (!pan_fishing.activeSelf)
		{
			if (bur.activeSelf)
			{
				bur.SetActive(false);
			}
			FindObjectOfType<MouseLook>().HideHook();
			FindObjectOfType<MouseLook>().DeepCorrectAfterStendUP();
			if (FindObjectOfType<MouseLook>().isRodShow)
			{
				FindObjectOfType<MouseLook>().HideRod();
			}
			// Leaving fishing returns the view to walking, clears the fish and re-enables the
			// mobile input, character controller and motor. The desktop FPSInputController stays
			// disabled in both branches.
			FindObjectOfType<MouseLook>().isWalking = true;
			FindObjectOfType<MouseLook>().WalkTime = 0f;
			FindObjectOfType<MouseLook>().ClearFish();
			FindObjectOfType<FPSController>().enabled = true;
			FindObjectOfType<FPSInputController>().enabled = false;
			FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterController>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterMotor>().enabled = true;
			btn_fishing.GetComponent<Image>().sprite = Resources.Load<Sprite>("i/btn_bur");
		}
		else
		{
            // Guns are hidden directly here rather than through ShowGun, whose hide branch
            // performs the same three steps.
            if (gun1.activeSelf || gun2.activeSelf)
            {
                gun_pan.SetActive(false);
                gun2.SetActive(false);
                gun1.SetActive(false);
            }
			if (!bur.activeSelf)
			{
				bur.SetActive(true);
			}
			FindObjectOfType<MouseLook>().btnMapBur();
			FindObjectOfType<FPSController>().enabled = false;
			FindObjectOfType<FPSInputController>().enabled = false;
			FindObjectOfType<FPSInputControllerMobile>().enabled = false;
			GameObject.Find("Player").GetComponent<CharacterController>().enabled = false;
			GameObject.Find("Player").GetComponent<CharacterMotor>().enabled = false;
			btn_fishing.GetComponent<Image>().sprite = Resources.Load<Sprite>("i/btn_map");
		}
	}

    public void btnMenu()
    {
		// The click plays only when the stored Snd value is 0, which is also what GetInt returns
		// when the key is missing.
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		// When an ad is due, it is shown and the target scene is stored on the ad manager instead
		// of being loaded now; otherwise the menu loads at once.
		if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "menu";
		}
		else
		{
			Application.LoadLevel("menu");
		}
	}

    public void btnOpenDoor()
    {
		// Nothing happens while the door cannot be used. Otherwise a true DoorStatus starts the
		// closing motion and a false one the opening motion, each run as a coroutine on this
		// component.
		if (door.CanUse)
		{
			if (door.DoorStatus)
			{
				StartCoroutine(door.MoveDoor(door.DoorClose));
			}
			else
			{
				StartCoroutine(door.MoveDoor(door.DoorOpen));
			}
		}
	}

    public void btnNewGame()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		// In the menu scene this opens the new-game panel and refreshes its lake and duration
		// display; in play scenes it returns to the menu the way btnMenu does.
		if (Application.loadedLevelName == "menu")
		{
			menu.SetActive(false);
			newGame.SetActive(true);
			ShowNewGameOpenedButton();
		}
		else if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "menu";
		}
		else
		{
			Application.LoadLevel("menu");
		}
	}

    public void btnGameOverContinue()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "preloader1";
		}
		else
		{
			// Without an ad, the result window closes, movement is re-enabled, GTIME is set to
			// hour 5, second 8, and play resumes.
			GameObject.Find("wndResultMsg").SetActive(false);
			FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			Global.GTIME_SEC = 8f;
			Global.GTIME_HOUR = 5f;
			Global.isPlaying = true;
		}
	}

    public void btnContinue()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		menu.SetActive(false);
		Global.isPlaying = true;
	}

    public void btnPlay()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		// A Lake value of 0 means no lake has been chosen yet, so lake 1 is used.
		if (Global.Lake == 0)
		{
			Global.Lake = 1;
		}
		if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "preloader";
		}
		else
		{
			Application.LoadLevel("preloader");
		}
	}

    public void btnRating()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		if (admob.isAdsShow())
		{
			// Unlike the other buttons, no target scene is stored on the ad manager here.
			admob.ShowAds();
		}
		else
		{
			FindObjectOfType<Result>().ShowResult();
		}
	}

    public void btnQuit()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "quit";
		}
		else
		{
			Application.Quit();
		}
	}

    public void btnExitNewGame()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		menu.SetActive(true);
		newGame.SetActive(false);
	}

    public void btnGameType1()
    {
		// The lake number is the ninth character of the clicked button's name; a name whose ninth
		// character is 3 selects lake 3.
		Global.Lake = Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(8, 1));
		// Choosing a lake above the highest unlocked one buys it. For lake 3 this subtracts
		// level_cost[2] = 73 and raises AllowLevel to 3. ShowNewGameOpenedButton disables the
		// buttons of lakes the player cannot pay for.
		if (Global.AllowLevel < Global.Lake)
		{
			Global.MONEY -= level_cost[Global.Lake - 1];
			if (PlayerPrefs.GetInt("Snd") == 0)
			{
				GameObject.Find("money").GetComponent<AudioSource>().Play();
			}
			Global.AllowLevel = Global.Lake;
		}
		else if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		newGame.SetActive(false);
		if (admob.isAdsShow())
		{
			admob.ShowAds();
			admob.level = "preloader";
		}
		else
		{
			Application.LoadLevel("preloader");
		}
	}

    public void btnGameType2()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		// The duration in hours is five times the digit at the ninth character of the clicked
		// name, so a digit of 2 gives 10 hours. The display is then refreshed to highlight that
		// choice.
		Global.GTIME_HOUR = 5 * Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(8, 1));
		ShowNewGameOpenedButton();
	}

    public void ShowNewGameOpenedButton()
    {
		// An AllowLevel of 0 is treated as 1, so lake 1 counts as unlocked.
		if (Global.AllowLevel == 0)
		{
			Global.AllowLevel = 1;
		}
		// Buttons and lock images are sorted by name so that array position follows lake order;
		// button index 0 is lake 1.
		GameObject[] lakeButtons = GameObject.FindGameObjectsWithTag("shop").OrderBy(go => go.name).ToArray();
		GameObject[] locks = GameObject.FindGameObjectsWithTag("img_car").OrderBy(go => go.name).ToArray();
		if (lakeButtons.Length > 0)
		{
			// Each button from index AllowLevel upward whose price exceeds current money is
			// disabled and its lock shown. With AllowLevel 2 and 100 money, index 2 (cost 73)
			// stays usable, but index 3 (cost 291) is locked.
			for (int i = Global.AllowLevel; i < 7; i++)
			{
				if (i < lakeButtons.Length && lakeButtons[i].GetComponent<Button>() != null && Global.MONEY < level_cost[i])
				{
					lakeButtons[i].GetComponent<Button>().interactable = false;
					locks[i - 1].GetComponent<Image>().enabled = true;
				}
			}
		}
		if (locks.Length > 0)
		{
			// Every lock image from index AllowLevel-1 onward is dimmed to 60% opacity.
			for (int j = Global.AllowLevel - 1; j < 6; j++)
			{
				if (j < locks.Length && locks[j].GetComponent<Image>() != null)
				{
					Color color = locks[j].GetComponent<Image>().color;
					color.a = 0.6f;
					locks[j].GetComponent<Image>().color = color;
				}
			}
		}
		int entry = 0;
		// Labels are filled, in name order, from row 11 of the language table for the current
		// language.
		foreach (GameObject label in GameObject.FindGameObjectsWithTag("menu1").OrderBy(go => go.name))
		{
			label.GetComponent<Text>().text = ln.L.w[Global.LANGUAGE, 11, entry];
			entry++;
		}
		int index = 1;
		// The highlighted duration image is GTIME_HOUR/5. At 10 hours the second image becomes
		// fully opaque and the rest half transparent.
		int chosen = Convert.ToInt32(Global.GTIME_HOUR / 5f);
		foreach (GameObject image in GameObject.FindGameObjectsWithTag("lunka").OrderBy(go => go.name))
		{
			Color color = image.GetComponent<Image>().color;
			if (index != chosen)
			{
				color.a = 0.5f;
			}
			if (index == chosen)
			{
				color.a = 1f;
			}
			image.GetComponent<Image>().color = color;
			index++;
		}
	}

    public void btnLakeInfoShow()
    {
		FindObjectOfType<LakeInfo>().onShow();
		// The lake number for the info panel is the eleventh character of the clicked name.
		FindObjectOfType<LakeInfo>().LoadLakeInfo(Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(10, 1)));
	}

    public void ChangeMeatBullet()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
		// Bullets can be bought only with more than 11 meat. MEAT is then set to 6 rather than
		// reduced, so 15 becomes 6. Difficulty 0, 1 and 2 add 20, 10 and 4 to CLIP; any other
		// value adds nothing.
		if (Global.MEAT > 11f)
		{
			Global.MEAT = 6f;
			switch (Global.diff)
			{
			case 0:
				Global.CLIP += 20;
				break;
			case 1:
				Global.CLIP += 10;
				break;
			case 2:
				Global.CLIP += 4;
				break;
			}
			// Each active gun gains one clip's worth of ammo, sized by the first Gun component
			// found in the scene.
			if (gun1.activeSelf)
			{
				gun1.GetComponent<Gun>().AmmoPack += FindObjectOfType<Gun>().ClipSize;
			}
			if (gun2.activeSelf)
			{
				gun2.GetComponent<Gun>().AmmoPack += FindObjectOfType<Gun>().ClipSize;
			}
		}
		// The window closes whether or not the purchase went through.
		UI.WndClose();
	}

    public void SubmScore()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    #region submit score methods

    /// <summary>
    /// The leaderboard callbacks only write their results to the log.
    /// </summary>
    public void submitScoreFailedEvent(string leaderboardId, string error)
    {
        Debug.Log("submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
    }

    public void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
    {
        Debug.Log("submitScoreSucceededEvent");
        Utils.logObject(scoreReport);
    }

    #endregion
}
