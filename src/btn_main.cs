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

	private int[] level_cost = new int[6] { 0, 5, 73, 291, 685, 934 };

    private void Start()
    {
		UI = UnityEngine.Object.FindObjectOfType<UI_shooter>();
		ln = UnityEngine.Object.FindObjectOfType<lng>();
		admob = UnityEngine.Object.FindObjectOfType<AdmobUIManagerNEW>();
		if (Application.loadedLevelName != "menu")
		{
			lev = UnityEngine.Object.FindObjectOfType<levels>();
		}
		else if (Global.LANGUAGE == 2)
		{
			GameObject.Find("1btn_single_txt").GetComponent<Text>().text = "PLAY";
		}
		door = UnityEngine.Object.FindObjectOfType<DoorScript>();
		click5 = GameObject.Find("click5");
    }

    private void Update()
    {
        if (Application.loadedLevelName != "menu")
        {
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
		if (!gun1.activeSelf && !gun2.activeSelf)
		{
			if (UnityEngine.Object.FindObjectOfType<BuildManager>().enabled)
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
		if (!UnityEngine.Object.FindObjectOfType<BuildManager>().enabled)
		{
			if (gun1.activeSelf || gun2.activeSelf)
			{
				ShowGun();
			}
			UnityEngine.Object.FindObjectOfType<FPSInputControllerMobile>().enabled = false;
			UnityEngine.Object.FindObjectOfType<Player>().btn_build_sub.SetActive(true);
			UnityEngine.Object.FindObjectOfType<BuildManager>().enabled = true;
			UnityEngine.Object.FindObjectOfType<BuildMode>().btn_show_types2();
			btn_build.GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("i/btn_building_exit2");
		}
		else
		{
			UnityEngine.Object.FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			UnityEngine.Object.FindObjectOfType<Player>().btn_build_sub.SetActive(false);
			UnityEngine.Object.FindObjectOfType<BuildManager>().enabled = false;
			UnityEngine.Object.FindObjectOfType<BuildMode>().Types.SetActive(false);
			btn_build.GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("i/btn_building");
			if (UnityEngine.Object.FindObjectOfType<BuildMode>().CurrentInstance != null)
			{
				UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<BuildMode>().CurrentInstance);
			}
		}
	}

    public void ShowFishing()
    {
		pan_fishing.SetActive(!pan_fishing.activeSelf);
		if (!pan_fishing.activeSelf)
		{
			if (bur.activeSelf)
			{
				bur.SetActive(false);
			}
			UnityEngine.Object.FindObjectOfType<MouseLook>().HideHook();
			UnityEngine.Object.FindObjectOfType<MouseLook>().DeepCorrectAfterStendUP();
			if (UnityEngine.Object.FindObjectOfType<MouseLook>().isRodShow)
			{
				UnityEngine.Object.FindObjectOfType<MouseLook>().HideRod();
			}
			UnityEngine.Object.FindObjectOfType<MouseLook>().isWalking = true;
			UnityEngine.Object.FindObjectOfType<MouseLook>().WalkTime = 0f;
			UnityEngine.Object.FindObjectOfType<MouseLook>().ClearFish();
			UnityEngine.Object.FindObjectOfType<FPSController>().enabled = true;
			UnityEngine.Object.FindObjectOfType<FPSInputController>().enabled = false;
			UnityEngine.Object.FindObjectOfType<FPSInputControllerMobile>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterController>().enabled = true;
			GameObject.Find("Player").GetComponent<CharacterMotor>().enabled = true;
			btn_fishing.GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("i/btn_bur");
		}
		else
		{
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
			UnityEngine.Object.FindObjectOfType<MouseLook>().btnMapBur();
			UnityEngine.Object.FindObjectOfType<FPSController>().enabled = false;
			UnityEngine.Object.FindObjectOfType<FPSInputController>().enabled = false;
			UnityEngine.Object.FindObjectOfType<FPSInputControllerMobile>().enabled = false;
			GameObject.Find("Player").GetComponent<CharacterController>().enabled = false;
			GameObject.Find("Player").GetComponent<CharacterMotor>().enabled = false;
			btn_fishing.GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("i/btn_map");
		}
	}

    public void btnMenu()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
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
			GameObject.Find("wndResultMsg").SetActive(false);
			UnityEngine.Object.FindObjectOfType<FPSInputControllerMobile>().enabled = true;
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
			admob.ShowAds();
		}
		else
		{
			UnityEngine.Object.FindObjectOfType<Result>().ShowResult();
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
		Global.Lake = Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(8, 1));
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
		Global.GTIME_HOUR = 5 * Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(8, 1));
		ShowNewGameOpenedButton();
	}

    public void ShowNewGameOpenedButton()
    {
		if (Global.AllowLevel == 0)
		{
			Global.AllowLevel = 1;
		}
		GameObject[] array = Enumerable.ToArray(Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("shop"), (GameObject go) => go.name));
		GameObject[] array2 = Enumerable.ToArray(Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("img_car"), (GameObject go) => go.name));
		if (array.Length > 0)
		{
			for (int i = Global.AllowLevel; i < 7; i++)
			{
				if (i < array.Length && array[i].GetComponent<Button>() != null && Global.MONEY < level_cost[i])
				{
					array[i].GetComponent<Button>().interactable = false;
					array2[i - 1].GetComponent<Image>().enabled = true;
				}
			}
		}
		array = Enumerable.ToArray(Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("img_car"), (GameObject go) => go.name));
		if (array.Length > 0)
		{
			for (int j = Global.AllowLevel - 1; j < 6; j++)
			{
				if (j < array.Length && array[j].GetComponent<Image>() != null)
				{
					Color color = array[j].GetComponent<Image>().color;
					color.a = 0.6f;
					array[j].GetComponent<Image>().color = color;
				}
			}
		}
		int num = 0;
		GameObject[] array3 = Enumerable.ToArray(Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("menu1"), (GameObject go) => go.name));
		foreach (GameObject gameObject in array3)
		{
			gameObject.GetComponent<Text>().text = ln.L.w[Global.LANGUAGE, 11, num];
			num++;
		}
		int num2 = 1;
		int num3 = Convert.ToInt32((float)Global.GTIME_HOUR / 5f);
		GameObject[] array4 = Enumerable.ToArray(Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("lunka"), (GameObject go) => go.name));
		foreach (GameObject gameObject2 in array4)
		{
			Color color2 = gameObject2.GetComponent<Image>().color;
			if (num2 != num3)
			{
				color2.a = 0.5f;
			}
			if (num2 == num3)
			{
				color2.a = 1f;
			}
			gameObject2.GetComponent<Image>().color = color2;
			num2++;
		}
	}

    public void btnLakeInfoShow()
    {
		UnityEngine.Object.FindObjectOfType<LakeInfo>().onShow();
		UnityEngine.Object.FindObjectOfType<LakeInfo>().LoadLakeInfo(Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name.Substring(10, 1)));
	}

    public void ChangeMeatBullet()
    {
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			click5.GetComponent<AudioSource>().Play();
		}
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
			if (gun1.activeSelf)
			{
				gun1.GetComponent<Gun>().AmmoPack += UnityEngine.Object.FindObjectOfType<Gun>().ClipSize;
			}
			if (gun2.activeSelf)
			{
				gun2.GetComponent<Gun>().AmmoPack += UnityEngine.Object.FindObjectOfType<Gun>().ClipSize;
			}
		}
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
