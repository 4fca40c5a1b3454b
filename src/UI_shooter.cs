/*
 * Drives the menu and in-game windows: it shows and hides objects tagged wnd, fills their texts
 * from the language table, handles Escape with an optional ad before leaving, and scores a fishing
 * contest. Start registers the instance in mtest.ui, and Update copies mtest.ml and mtest.L once
 * both exist; most message methods also reload L.w from the lng object first. OnGUI acts on disp,
 * and onWndDisable uses chdisp so windows are closed once per display change rather than on every
 * OnGUI call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class UI_shooter : MonoBehaviour
{
    public GameObject wndGamePlay;
    public GameObject wndMainMenu;
    public GameObject wndLang;
    public GameObject wndStartGame;
    public GameObject wndEndGame;
    public GameObject wndCongMsg;
    public GameObject wnd0;
    public GameObject wnd1;
    public GameObject wnd2;
    public GameObject wndHelp1;
    public GameObject wndHowto;
    public GameObject wndHowto2;
    public GameObject menuMulti;
    public GameObject wndWeap;
    public GameObject wndShop;
    public GameObject wndReset;
    public GameObject gui_fish;
    public GameObject result_wnd;
    public dis disp;
    public dis nextdisp;
    public dis prevdisp;
    public dis chdisp;
    public dis ndisp2;
    public dis last_sound_disp;
    public game_type[] gt;

    /// <summary>
    /// Display states held in disp; only startgame causes window work in OnGUI.
    /// </summary>
    public enum dis
    {
        no, lang, main, multi, single, startgame, help1, dead, endg, howto, congr, startlev
    };
    public enum game_type
    {
        no, gun, ice, fish, build, hatchet
    };
    /// <summary>
    /// Set once m and L have been copied from mtest, so that copy happens a single time.
    /// </summary>
    private bool classch;
    public multigame_shooter m;
    private Lang L;
    public int lngN;
    public int cpage;
    AdmobUIManagerNEW admob;
    private List<Mans> mans;
    // Use this for initialization

    void Start()
    {
        // Four game mode slots, all starting at game_type.no.
        gt = new game_type[4];
        admob = FindObjectOfType<AdmobUIManagerNEW>();
        mans = new List<Mans>();
        mtest.ui = this;
        disp = dis.single;
    }
    private void OnGUI()
    {
        if (nextdisp == disp) nextdisp = dis.no;
        if (disp == dis.main)
        {

        }
        if (disp == dis.single)
        {
        }
        if (disp == dis.multi)
        {
        }

        // Runs on every OnGUI call while disp is startgame; onWndDisable closes other windows only
        // the first time, then wnd0 is reopened and filled from entries [lngN,1,0] and [lngN,2,0]
        // on each call.
        if (disp == dis.startgame)
        {

            onWndDisable(disp);

            L.w = GameObject.FindObjectOfType<lng>().L.w;
            wnd0.SetActive(true);
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text = L.w[lngN, 1, 0];
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = String.Empty;
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = L.w[lngN, 2, 0];

        }
        // Escape leaves the scene for menu, or quits when already in menu; when isAdsShow is true
        // an ad is shown instead and admob.level records the target, menu or quit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName != "menu")
            {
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
            else
            {
                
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
        }

    }
    void Update()
    {
        // Until both mtest.ml and mtest.L.w are non-null, m and L here stay unset.
        if (!classch && mtest.ml != null && mtest.L.w != null)
        {

            m = mtest.ml;
            L = mtest.L;
            classch = true;
        }

        // In the menu scene the money label is refreshed every frame from Global.MONEY.
        if (Application.loadedLevelName == "menu")
        {
            GameObject.Find("money_txt").GetComponent<Text>().text = Global.MONEY + "";

        }
    }

    public void GameReset()
    {
       
    }
    public void ShowMsg(string ttl, string txt, string img)
    {
        wnd0.SetActive(true);
        // The mission image loads from Resources under town/missions; it and its border stay
        // enabled until onWndDisable turns them off on a display change.
        GameObject.Find("img_wnd0").GetComponent<Image>().sprite = Resources.Load<Sprite>("town/missions/" + img);
        GameObject.Find("ttl_wnd0").GetComponent<Text>().text = ttl;
        GameObject.Find("img_wnd0").GetComponent<Image>().enabled = true;
        GameObject.Find("img_wnd0_border").GetComponent<Image>().enabled = true;
        GameObject.Find("wnd0_txt3").GetComponent<Text>().text = txt;

    }
    public void ShowMsg(string txt)
    {
       
        wnd0.SetActive(true);
        // Only the body text changes, so a title set by an earlier message stays shown.
        GameObject.Find("wnd0_txt").GetComponent<Text>().text = txt;

    }

    public void ShowMsgYesNo(string txt)
    {

        wnd1.SetActive(true);
        L.w = GameObject.FindObjectOfType<lng>().L.w;
        GameObject.Find("wnd0_txt").GetComponent<Text>().text = txt;
        // Button labels come from section 10, entries 24 and 25, of Global.LANGUAGE.
        GameObject.Find("Ybtn1").GetComponent<Text>().text = L.w[Global.LANGUAGE, 10, 24];
        GameObject.Find("Ybtn2").GetComponent<Text>().text = L.w[Global.LANGUAGE, 10, 25];

    }
    public void ShowEndMsg()
    {
        wnd2.SetActive(true);
        L.w = GameObject.FindObjectOfType<lng>().L.w;
        
        GameObject.Find("wnd00_txt").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 1];
        GameObject.Find("wnd11_txt").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 0];
        GameObject.Find("oText2").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 2];
        GameObject.Find("oText1").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 3];
    }
    public void ShowResultMsg()
    {
     
        result_wnd.SetActive(true);
        L.w = GameObject.FindObjectOfType<lng>().L.w;
        
        // i restarts at the first contestant entry of section 12 for each contestant.
        int i = 3;
        mans = new List<Mans>();
        foreach (GameObject o in GameObject.FindGameObjectsWithTag("man"))
        {
            string ch = String.Empty;
            ch = o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().manname;
            // Advances i until the entry equals the contestant's name or i reaches 13; a name not
            // found ends at 13, the index of the player's own name entry.
            for (i = 3; ch != L.w[Global.LANGUAGE, 12, i] && i < 13; i++) ;
            // Totals accumulate across contests in PlayerPrefs under keys suffixed with slot i,
            // e.g. fishmass5 and total_fishcnt5.
            PlayerPrefs.SetInt("fishmass" + i, PlayerPrefs.GetInt("fishmass" + i) + o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().fishmass);
            PlayerPrefs.SetInt("total_fishcnt" + i, PlayerPrefs.GetInt("total_fishcnt" + i) + o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().total_fishcnt);
            PlayerPrefs.SetString("manname" + i, ch);

            mans.Add(new Mans(ch, o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().total_fishcnt, o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().fishmass));
            o.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().manname = ch;
            
        }
        // The player is added last with mass in hundredths, so Global.MEAT 1.25 becomes 125;
        // player totals use the keys without a suffix.
        mans.Add(new Mans(L.w[Global.LANGUAGE, 12, 13], Global.FISH, (int)(Global.MEAT * 100F)));
        PlayerPrefs.SetInt("fishmass", PlayerPrefs.GetInt("fishmass") + (int)(Global.MEAT * 100F));
        PlayerPrefs.SetInt("total_fishcnt", PlayerPrefs.GetInt("total_fishcnt") + Global.FISH);
        PlayerPrefs.SetString("manname", L.w[Global.LANGUAGE, 12, 13]);

        mans.Sort();
        // After Sort, ii gives the first entry rank 4 and counts down, so with three contestants
        // plus the player the last entry is rank 1; ii also picks the row wnd{ii}_txt showing that
        // entry.
        int ii = 4;
        foreach (Mans o in mans)
        {
            if (o.name == L.w[Global.LANGUAGE, 12, 13])
            {
                // For the player's entry only: rank 1 gets the winner text, ranks 2 and 3 a placed
                // text with the prize, other ranks the no-prize text, and AddMoney is added to
                // Global.MONEY, which is 0 for rank 4.
                string str = AddMoney(ii).ToString();
                if (ii == 1)
                {
                GameObject.Find("wnd0_txt").GetComponent<Text>().text = L.w[Global.LANGUAGE, 12, 21] + str + L.w[Global.LANGUAGE, 12, 20];
                }
                else if (ii < 4)
                {
                GameObject.Find("wnd0_txt").GetComponent<Text>().text = L.w[Global.LANGUAGE, 12, 22] + " " + ii.ToString() + L.w[Global.LANGUAGE, 12, 23] + str + L.w[Global.LANGUAGE, 12, 20];
                }
                else
                {
                    GameObject.Find("wnd0_txt").GetComponent<Text>().text = L.w[Global.LANGUAGE, 12, 1] + " " + ii.ToString() + L.w[Global.LANGUAGE, 12, 2];
                }
                Global.MONEY += AddMoney(ii);
            }
            GameObject.Find("wnd" + ii.ToString() + "_txt").GetComponent<Text>().text = o.name;
            GameObject.Find("wnd" + ii.ToString() + "_txt1").GetComponent<Text>().text = o.fishcnt + " " + L.w[Global.LANGUAGE, 12, 14];
			// fishmass is shown divided by 100, and for language 2 also multiplied by 2.2; 125
			// shows as 1.25 or 2.75, and 0 prints no digits under the #.## format.
			if (Global.LANGUAGE == 2) 
            {
			GameObject.Find("wnd" + ii.ToString() + "_txt2").GetComponent<Text>().text = (o.fishmass*2.2F/100.0F).ToString("#.##") + " " + L.w[Global.LANGUAGE, 12, 15];
		}
		else
		{
			GameObject.Find("wnd" + ii.ToString() + "_txt2").GetComponent<Text>().text = (o.fishmass/100.0F).ToString("#.##") + " " + L.w[Global.LANGUAGE, 12, 15];
		}
            ii--;
        }
        GameObject.Find("oText2").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 2];
        GameObject.Find("oText1").GetComponent<Text>().text = L.w[Global.LANGUAGE, 1, 3];


    }
    /// <summary>
    /// Prize from base 5+(Lake-1)²·10: with Lake 3 the base is 45, rank 1 gets 45, rank 2 gets 45/2
    /// rounded up to 23 and rank 3 gets 45/4 rounded down to 11; other ranks get 0.
    /// </summary>
    public int AddMoney(int i)
    {

        switch (i)
        {
            case 1:
                return 5 + (Global.Lake - 1) * (Global.Lake - 1) * 10;
            case 2:
                return Mathf.CeilToInt((5 + (Global.Lake - 1) * (Global.Lake - 1) * 10) / 2f);
            case 3:
                return Mathf.FloorToInt((5 + (Global.Lake - 1) * (Global.Lake - 1) * 10) / 4);
        }
        return 0;
    }
    public void ShowCongMsg(string txt)
    {
        wndCongMsg.SetActive(true);
        wndCongMsg.GetComponentInChildren<Text>().text = txt;
    }
    public bool isWndActive()
    {
        bool a = false;
        GameObject[] go = GameObject.FindGameObjectsWithTag("wnd");
        foreach (GameObject g in go)
        {
            if (g.activeSelf)
            {
                a = true;
            }
        }
        return a;

    }
    public void WndClose()
    {
        // Closed windows are no longer found by tag, so they are reopened through fields such as
        // wnd0 and wnd1.
        GameObject[] go = GameObject.FindGameObjectsWithTag("wnd");
        foreach (GameObject g in go)
        {
            g.SetActive(false);
        }

    }
    /// <summary>
    /// Closes all wnd windows only when d differs from chdisp, then records d; wnd0's mission image
    /// and border are turned off first so a later text-only message does not show them.
    /// </summary>
    public void onWndDisable(dis d)
    {
        if (chdisp != d)
        {

            GameObject[] go = GameObject.FindGameObjectsWithTag("wnd");
            foreach (GameObject g in go)
            {
                if (g.name == "wnd0" && g.activeSelf && GameObject.Find("img_wnd0").GetComponent<Image>().enabled)
                {
                    GameObject.Find("img_wnd0").GetComponent<Image>().enabled = false;
                    GameObject.Find("img_wnd0_border").GetComponent<Image>().enabled = false;

                }
                g.SetActive(false);
            }
            chdisp = d;
        }
    }
}
