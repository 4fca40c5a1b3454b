/*
 * Runs an ice-fishing loop on the camera object: the player drills or walks up to a hole, baits
 * the hook, lowers the line step by step, waits for a bite, strikes by moving the rod, then reels
 * in. The public btn* handlers change the shared state flags isWalking, isRodShow, isHookShow,
 * hook and curdeep. FixedUpdate reads touch, accelerometer and mouse input, shows the buttons that
 * fit the current state, and runs the bite and strike timers. InitLevelCond sets the timing
 * thresholds per lake, InitNibbleCond resets them for each new bait, and HookSetup and CatchAndGot
 * then tune them to the player's timing. Bait counts, catch counts and the lake number live in the
 * static Global class.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[AddComponentMenu("Camera-Control/Mouse Look")]

public class MouseLook : MonoBehaviour
{

    /// <summary>
    /// Hook visuals, one for each value of hook. ShowHook turns on the one that matches hook, and
    /// HideHook turns them all off.
    /// </summary>
    public GameObject empty_hook;
    public GameObject hookfish;
    public GameObject hookoparish;
    public GameObject hookmormish;
    public GameObject hookmotil;
    public GameObject hookkukur;

    /// <summary>
    /// Visuals for hook values 6 to 10. Their buttons only become usable when the matching
    /// Global.Wobbler count is at least 1.
    /// </summary>
    public GameObject hookw6;
    public GameObject hookw7;
    public GameObject hookw8;
    public GameObject hookw9;
    public GameObject hookw10;

    /// <summary>
    /// Bait selection panel, opened and closed by btnHook. btnHook also sets which of the buttons
    /// below can be pressed, based on the Global bait counts.
    /// </summary>
    public GameObject hooks;
    public GameObject btn_hfish;
    public GameObject btn_hoparish;
    public GameObject btn_hkukur;
    public GameObject btn_hmor;
    public GameObject btn_hmot;

    /// <summary>
    /// The button serving hook value 10 is the one whose name has '0' as its tenth character,
    /// because btnHookF maps a parsed 0 to 10.
    /// </summary>
    public GameObject btn_hook_6wobler;
    public GameObject btn_hook_7wobler;
    public GameObject btn_hook_8wobler;
    public GameObject btn_hook_9wobler;
    public GameObject btn_hook_0wobler;

    /// <summary>
    /// FixedUpdate shows or hides these panels and buttons every step, according to isWalking,
    /// isRodShow and whether the camera animation is playing.
    /// </summary>
    public GameObject fish_pan;
    public GameObject btn_hook;
    public GameObject btn_reel_up;
    public GameObject btn_reel_down;

    private Player pl;
    private btn_main btn_m;
    private FPSInputControllerMobile fps_i;
    private UI_shooter ui;
    private lng l;
    private MsgSys msg;
    private FAnalytics fa;

    public GameObject deepball2;

    /// <summary>
    /// Set by FishIsNibble. It is cleared when the strike window runs out or when CatchAndGot
    /// finishes.
    /// </summary>
    public bool isNibble = false;
	/// <summary>
	/// Counts rod swings detected by RodUpCounter. A bite can only start once RodUp reaches
	/// RodUpNeed.
	/// </summary>
	public float RodUp = 0;
	public int RodUpNeed = 0;
	/// <summary>
	/// Largest rod displacement from NibbleRodPos measured during the strike window. A strike needs
	/// it to exceed MouseYNeed.
	/// </summary>
	public float maxmousey;
	public float MouseYNeed = 0.15f;

	/// <summary>
	/// A strike counts only between CatchTime0 and CatchTime1 seconds after NibbleTime.
	/// </summary>
	public float CatchTime1 = 1.0f;
    public float CatchTime0 = 0.2f;

	/// <summary>
	/// CatchGotNeedTime is when the line was first reeled up from the bite depth. The fish is
	/// landed only if this is less than CatchGotNeed seconds after the strike.
	/// </summary>
	public float CatchGotNeedTime = 0;
	public float CatchGotNeed = 0.1f;
	/// <summary>
	/// Seconds that must pass after NibbleTime before a bite can start. InitNibbleCond sets it.
	/// </summary>
	public float T = 5.0f;
    /// <summary>
    /// hook is 0 for an empty hook, 1 to 5 for baits (see the switch in btnHookF) and 6 to 10 for
    /// wobblers. FishType 0 means no fish matches the current hook, lake and depth.
    /// </summary>
    public int hook = 0;
    public int FishType = 0;
    public bool isHookShow = false;
	/// <summary>
	/// Vertical position of the depth marker. deepmax means the line is at the top and smaller
	/// values are deeper. A bite is possible only while curdeep lies strictly between deep1 and
	/// deep2.
	/// </summary>
	public float curdeep = 0;
	public float deep1 = 0;
	public float deep2 = 0;
	private float deepmin = 0;
	private float deepmax = 0;
	private float deepx = 0;
	public bool isWalking = true;
    /// <summary>
    /// Multiplier on T that CalcGrow raises for holes where fish were caught, so the wait there
    /// grows.
    /// </summary>
    public float gr = 1;
    public float WalkTime = 0;
    public float NibbleTime = 0;
    public float CatchTime = 0;
    private float NibbleDeep = 1;
    private float LastWalkTime = 0;
    private float hooky = 1.83f;
    /// <summary>
    /// Parallel arrays holding each hole's x, its z and the number of catches there. A slot whose x
    /// or z is 0 counts as empty.
    /// </summary>
    private float[] lunkaposx = new float[10000];
    private float[] lunkaposz = new float[10000];
    private float[] countfish = new float[10000];
    /// <summary>
    /// Other holes closer than radius to the fisher add their catch counts to gr.
    /// </summary>
    private float radius = 100;
    private float deathradius = 0;
    private float deathwalktime = 0;
    private float stillwalk = 0;
    private float lastrodpos = 0;
    private float lastacceler = 0;
    private float lastroduptime = 0;
    /// <summary>
    /// The rod height the rod must next cross to count one RodUp. Zero means no target has been set
    /// yet.
    /// </summary>
    private float rodvneed = 0;
    /// <summary>
    /// Change in accelerometer Y across this frame's acceleration events, clamped to ±0.2.
    /// </summary>
    private float dacc = 0;
    private float dacctime = 0;
    private Object Fish;
    private GameObject rod;
    /// <summary>
    /// Rod height at the moment of the bite. maxmousey is measured from this point.
    /// </summary>
    private float NibbleRodPos = 0;
    /// <summary>
    /// speed scales touch drags on the rod, and speedacs scales accelerometer tilts.
    /// </summary>
    private float speed = 0.03f;
    private float speedacs = 0.5f;
    private int bobberTicks = 0;
    private float AnimIsPlay = 0;
    private float IcoBurSwitchTime = 0;
    private float IcoKatushAnim = 0;
    private int Catch = 0;
    private bool switchcth = false;
    public bool isRodShow=true;
    /// <summary>
    /// Set after a catch is shown. FixedUpdate re-shows the hook once the caught-fish animations
    /// have finished.
    /// </summary>
    private bool NeedToUpRod = false;
    private bool HookSet = false;
    private bool buranimate = false;
    private bool isDead = false;
    private bool slowfall = false;
    /// <summary>
    /// Time of a missed strike. The matching hint is shown 2 s later and then this is reset to 0.
    /// </summary>
    private float HelpHookSet = 0;
    /// <summary>
    /// Time the last hint was shown. FixedUpdate closes the hint window between 2 and 3 s after it.
    /// </summary>
    private float CloseMessage = 0;
    private int RodIsFall;
    private int LevelCatch = 19;
    private int[] CatchMatch = new int[6];
    private UnityEngine.Quaternion rotation;
    private Vector2 touchDeltaPosition;
    private GameObject fisher;
    private int currrod = 1;
    /// <summary>
    /// DeepMsg and NibbleMsg step by 2 each time their hint shows, so each repeat comes 20 s later
    /// than the one before.
    /// </summary>
    private int bb = 0, DeepMsg = 1, NibbleMsg = 0;
    /// <summary>
    /// Hint texts. Changelanguage replaces them when Global.LANGUAGE is 2.
    /// </summary>
    private string cth = "Молодец! Ты поймал эту рыбу!";
    private string empHook = "Похоже, рыба съела наживку? Смотай катушку.";
    private string Nibble = "Вроде, клюет... Не пора ли подсечь??";
    private string cth2 = "Ты её зацепил!!! Быстрее, сматывай катушку!";
    private string cth3 = "Наживка на месте. Можешь размотать катушку.";
    private string cth4 = "Рыба съела наживку. Насади новую.";
    private string cth5 = "Наживка насажена. Можешь размотать катушку.";
    private string cth7 = "Эээх....Долго подсекаешь!";
    private string cth72 = "Слабо подсекашь!";
    private string cth8 = "Сорвалась... Надо было быстрее сматывать катушку..";
    private string cth77 = "Некоторой рыбе нужно время, чтобы заглотить наживку";
    private string cth78 = "Эээх....Не смог подсечь!";
    private string cth10 = "Выбери место и пробури лунку.";
    private string chgdeep = "Попробуй изменить глубину снасти.";
    /// <summary>
    /// After drilling starts, FixedUpdate snaps the object's height to correct_y once, during the
    /// last second before correct_time. A value of -20 keeps this switched off.
    /// </summary>
    private float correct_y = 0;
    private float correct_time = -20f;
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 0.0000001F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -0.00001F;
    public float maximumY = 0.00001F;
    float rotationY = 0F;
    public AudioSource vsplesk2;
    public AudioSource SoundRodUp;
    public AudioSource SoundRodDown;
    public AudioSource snow_steps;
    public AudioSource wrong;
    public AudioSource check;
/// <summary>
/// Caches the scene components. A fishing session is set up only if the player's fishing button is
/// already active.
/// </summary>
public void Start () {
        pl = FindObjectOfType<Player>();
        btn_m = FindObjectOfType<btn_main>();
        fps_i = FindObjectOfType<FPSInputControllerMobile>();
        ui = FindObjectOfType<UI_shooter>();
        l = FindObjectOfType<lng>();
        msg = FindObjectOfType<MsgSys>();
        fa = FindObjectOfType<FAnalytics>();

        if (Global.LANGUAGE == 2)
        {
            Changelanguage();
        }
        if (GetComponent<Player>().btn_fish.activeSelf)
        {
            Global.isPlaying = true;
            if (Global.NeedHelp == 0)
            {
                Global.NeedHelp = 1;
            }
            rod = GameObject.Find("Udochka");
            fisher = GameObject.Find("Main Camera");
            isRodShow = false;
            isWalking = true;
            WalkTime = 0;
            hook = 0;
        if (Global.Lake == 0)
        {
            Global.Lake = 1;
        }

            // Moves the scene object named "lunka" 1000 units along -x and 2 units down from where
            // it was placed.
            GameObject.Find("lunka").transform.position = GameObject.Find("lunka").transform.position - new Vector3(1000, 2, 0);

            ui.ShowMsg(cth10);
            CloseMessage = Time.time;

            deepmin = -0.1f;
            deepmax = 0.36f;

            // Starts one 0.03 step above the top, so the line is out of the water: 0.36 + 0.03 =
            // 0.39.
            curdeep = deepmax + 0.03f;
            GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
            // deepball2 follows curdeep: its bottom anchor is at curdeep + 0.17 and it is 0.062
            // tall in anchor units. Zero offsets make it fill its anchors exactly. The same block
            // repeats wherever curdeep changes.
            deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
            deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
            deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
            deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
            deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
            // InitLevelCond must come first, because InitNibbleCond overrides some of its values
            // for the first catches.
            InitLevelCond();
            InitNibbleCond();
            lastacceler = Input.acceleration.y;
        }
    }
public void btnMapBur()
{
	// Works only while walking with the rod hidden and no fish animation playing.
	if (Global.isPlaying && !isDead && !isAnimPlaying() && !isRodShow && isWalking)
	{
		FindObjectOfType<depth>().DetectDepth();
	    float a, b, c, d;
	    b = 2.8f;
	    // 0.0175 is roughly π/180, turning the camera's yaw into radians. Sin and cos then give
	    // the point 2.8 units ahead of it on the ground plane.
	    a = 0.0175f * GameObject.Find("Main Camera").transform.eulerAngles.y;
	    c = Mathf.Sin(a) * b + GameObject.Find("Main Camera").transform.position.x;
	    d = Mathf.Cos(a) * b + GameObject.Find("Main Camera").transform.position.z;
	    GameObject[] lunkaMass;
	    bool lunkafind = false;
	    float xx, zz;
	    float x0 = 0,z0 = 0;
	    float dist;
		float db=2;
	    lunkaMass = GameObject.FindGameObjectsWithTag("lunka");
	    foreach (GameObject lunka in lunkaMass)
	    {
	        xx = lunka.transform.position.x;
	        zz = lunka.transform.position.z;
	        dist = Mathf.Sqrt((xx - c) * (xx - c) + (zz - d) * (zz - d));
	        // db starts at 2, so the nearest hole closer than 2 units to that point is chosen.
	        if (dist < 2.0f && dist < db)
	        {
	            lunkafind = true;
	            x0 = xx;
	            z0 = zz;
	            db = dist;
	        }
	    }
	    if (!lunkafind)
	    {
	        // No hole nearby, so a new one is drilled. A downward ray from height 300 finds the
	        // ground, the view is placed 5.7 above it, and correct_y stores the final height 1.9
	        // above it for after the animation.
	        if (!GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying)
	        {
	            RaycastHit hit;
	            int layerMask = 131072;
	            if (Physics.Raycast(new Ray(new Vector3(this.transform.position.x, 300, this.transform.position.z), Vector3.down), out hit, 1000, layerMask))
	            {
	                GameObject.Find("FPSmain").transform.eulerAngles = new Vector3(0, GameObject.Find("FPSmain").transform.eulerAngles.y, GameObject.Find("FPSmain").transform.eulerAngles.z);
	                this.transform.localEulerAngles = new Vector3(11, 0, 0);
					this.transform.position=new Vector3(this.transform.position.x,hit.point.y+5.7f,this.transform.position.z);
					correct_y=hit.point.y+1.9f;
	            }
	            // buranimate tells FixedUpdate to mark the hole as ready (hook shown, not walking)
	            // once isAnimPlaying returns false.
	            buranimate = true;
	            GameObject.Find("Main Camera").GetComponent<Animation>().Play("New Animation");
	            correct_time = Time.time + 10f;
	        }
	    }
	    else
	    {
	        // Existing hole: the camera is moved along the line to the hole so that it stands b =
	        // 2.8 from it. For example, if it is 5 away, it moves 2.2 closer. It then faces the
	        // hole at eye level and tilts down 11.47°.
	        float x, z, x1, z1;
	        x = GameObject.Find("Main Camera").transform.position.x;
	        z = GameObject.Find("Main Camera").transform.position.z;
	        dist = Mathf.Sqrt((x0 - x) * (x0 - x) + (z0 - z) * (z0 - z));
	        x1 = x + (dist - b) * (x0 - x) / dist;
	        z1 = z + (dist - b) * (z0 - z) / dist;
	        GameObject.Find("FPSmain").transform.eulerAngles = new Vector3(0, GameObject.Find("FPSmain").transform.eulerAngles.y, GameObject.Find("FPSmain").transform.eulerAngles.z);
	        RaycastHit hit;
	        int layerMask = 131072;
	        if (Physics.Raycast(new Ray(new Vector3(this.transform.position.x, 300, this.transform.position.z), Vector3.down), out hit, 1000, layerMask))
	        {
	            GameObject.Find("Main Camera").transform.position = new Vector3(x1, hit.point.y + 1.9f, z1);
	            GameObject.Find("Main Camera").transform.LookAt(new Vector3(x0, GameObject.Find("Main Camera").transform.position.y, z0), Vector3.zero);
                GameObject.Find("Main Camera").transform.localEulerAngles += new Vector3(11.47f, 0, 0);
                ShowHook();
	            isHookShow = true;
	            isWalking = false;
	        }
	    }
	    // With argument 0, CalcGrow only recomputes gr and records no catch.
	    CalcGrow(0);
	}
}
public void btnBox()
{
	if (Global.isPlaying && !isDead && !isWalking && !isAnimPlaying())
	{
		// Enables the texture for currrod only if none of the four rod textures is already shown.
		if (!(GameObject.Find("rod1").GetComponent<GUITexture>().enabled || GameObject.Find("rod2").GetComponent<GUITexture>().enabled || GameObject.Find("rod3").GetComponent<GUITexture>().enabled || GameObject.Find("rod4").GetComponent<GUITexture>().enabled))
		{
		    if (currrod == 1) GameObject.Find("rod1").GetComponent<GUITexture>().enabled = true;
		    if (currrod == 2) GameObject.Find("rod2").GetComponent<GUITexture>().enabled = true;
		    if (currrod == 3) GameObject.Find("rod3").GetComponent<GUITexture>().enabled = true;
		    if (currrod == 4) GameObject.Find("rod4").GetComponent<GUITexture>().enabled = true;
		}
	}
}
public void btnHook()
{
	if (Global.isPlaying && !isWalking && !isRodShow && !isAnimPlaying())
    {
            // Toggles the panel. The counts and button states below are refreshed only when it
            // opens.
            hooks.SetActive(!hooks.activeSelf);
            if (hooks.activeSelf)
            {
            GameObject.Find("fishcnt").GetComponent<Text>().text =  ""+Global.MalekCnt+"";
            GameObject.Find("fishcnt (1)").GetComponent<Text>().text = ""+Global.MormishCnt+"";
            GameObject.Find("fishcnt (2)").GetComponent<Text>().text = "" + Global.MotilCnt + "";
            GameObject.Find("fishcnt (3)").GetComponent<Text>().text = "" + Global.OparishCnt + "";
            GameObject.Find("fishcnt (4)").GetComponent<Text>().text = "" + Global.KukuruzaCnt + "";

            // On lake 1 some baits also need enough total catches: 6 for these two, 4 for btn_hmor
            // and 3 for btn_hoparish. btn_hmot needs only stock.
            if (Global.MalekCnt < 1 || (Global.FishCnt < 6 && Global.Lake == 1))
            {
                btn_hfish.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hfish.GetComponent<Button>().interactable = true;
            }
            if (Global.MormishCnt < 1 || (Global.FishCnt < 4 && Global.Lake == 1))
            {
                btn_hmor.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hmor.GetComponent<Button>().interactable = true;
            }
            if (Global.MotilCnt < 1)
            {
                btn_hmot.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hmot.GetComponent<Button>().interactable = true;
            }
            if (Global.OparishCnt < 1 || (Global.FishCnt < 3 && Global.Lake == 1))
            {
                btn_hoparish.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hoparish.GetComponent<Button>().interactable = true;
            }
            if (Global.KukuruzaCnt < 1 || (Global.FishCnt < 6 && Global.Lake == 1))
            {
                btn_hkukur.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hkukur.GetComponent<Button>().interactable = true;
            }
            // An owned wobbler enables its button and hides its lock icon. Nothing here shows the
            // icon again.
            if (Global.Wobbler6 < 1)
            {
                btn_hook_6wobler.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hook_6wobler.GetComponent<Button>().interactable = true;
                GameObject.Find("ico_lock").GetComponent<Image>().enabled = false;
            }
            if (Global.Wobbler7 < 1)
            {
                btn_hook_7wobler.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hook_7wobler.GetComponent<Button>().interactable = true;
                GameObject.Find("ico_lock (1)").GetComponent<Image>().enabled = false;
            }
            if (Global.Wobbler8 < 1)
            {
                btn_hook_8wobler.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hook_8wobler.GetComponent<Button>().interactable = true;
                GameObject.Find("ico_lock (2)").GetComponent<Image>().enabled = false;
            }
            if (Global.Wobbler9 < 1)
            {
                btn_hook_9wobler.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hook_9wobler.GetComponent<Button>().interactable = true;
                GameObject.Find("ico_lock (3)").GetComponent<Image>().enabled = false;
            }
            if (Global.Wobbler10 < 1)
            {
                btn_hook_0wobler.GetComponent<Button>().interactable = false;
            }
            else
            {
                btn_hook_0wobler.GetComponent<Button>().interactable = true;
                GameObject.Find("ico_lock (4)").GetComponent<Image>().enabled = false;
            }
        }
    }
}
public void btnHookF()
{
	if (Global.isPlaying && !isWalking && !isRodShow && !isAnimPlaying())
	{
		hooks.SetActive(false);
		HideHook();
		// Reads the tenth character (index 9) of the pressed button's name as a digit. A '0'
		// becomes hook 10.
		hook = System.Convert.ToInt32(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name.Substring(9, 1));
		if (hook == 0) hook = 10;
		// InitNibbleCond needs the new hook value to choose a matching fish, so it must run after
		// hook is set. HideHook must run before ShowHook, because ShowHook only turns visuals on.
		InitNibbleCond();
		ShowHook();        
		// Only baits 1 to 5 use up stock. Wobblers 6 to 10 are not consumed.
		switch (hook)
		{
		    case 1: Global.MormishCnt -= 1; break;
		    case 2: Global.MotilCnt -= 1; break;
		    case 3: Global.MalekCnt -= 1; break;
		    case 4: Global.OparishCnt -= 1; break;
		    case 5: Global.KukuruzaCnt -= 1; break;
		}
	    NibbleMsg = 0;
	    // The hint shows only when help is on, the hook is not already on screen and Catch is
	    // below 5.
	    if (Global.NeedHelp == 1 && !isHookShow && Catch < 5)
	    {
	        ui.ShowMsg(cth5);
	        CloseMessage = Time.time;
	    }
	}
}
public void btnHookMor()
{
	if (Global.isPlaying && !isWalking && !isRodShow && !isAnimPlaying())
	{
		hooks.SetActive(false);
		HideHook();
		hook = 1;
		InitNibbleCond();
		ShowHook();        
		Global.MormishCnt -= 1;
	    NibbleMsg = 0;
	    if (Global.NeedHelp == 1 && !isHookShow && Catch < 5)
	    {
	        ui.ShowMsg(cth5);
	        CloseMessage = Time.time;
	    }

	}
}
public void btnHookMot()
{
	if (Global.isPlaying && !isWalking && !isRodShow && !isAnimPlaying())
	{
		hooks.SetActive(false);
		HideHook();
		hook = 2;
		InitNibbleCond();
		ShowHook();        
		Global.MotilCnt -= 1;
	    NibbleMsg = 0;
	    if (Global.NeedHelp == 1 && !isHookShow && Catch < 5)
	    {
	        ui.ShowMsg(cth5);
	        CloseMessage = Time.time;
	    }

	}
}
public void btnHookKukur()
{
	if (Global.isPlaying && !isWalking && !isRodShow && !isAnimPlaying())
	{
		hooks.SetActive(false);
		HideHook();
		// Sets hook 4 and takes one from Global.OparishCnt.
		hook = 4;
		InitNibbleCond();
		ShowHook();        
		Global.OparishCnt -= 1;
	    NibbleMsg = 0;
	    if (Global.NeedHelp == 1 && !isHookShow && Catch < 5)
	    {
	        ui.ShowMsg(cth5);
	        CloseMessage = Time.time;
	    }

	}
}
public void btnReelUp()
{
	HookUp();
}
public void btnReelDown()
{
	// Closes the bait panel before lowering the line.
	if (hooks.activeSelf) hooks.SetActive(false);
	HookDown();
}
    void FixedUpdate()
    {
        // Keyboard shortcuts: X shows the caught fish and Z drills or moves to a hole.
        if (Input.GetKey(KeyCode.X))
        {
            ShowCaughtFish();
        }
    if (Input.GetKey(KeyCode.Z)) {btnMapBur();}
		// True only in the last second before correct_time. Resetting it to -20 makes the
		// correction run once.
		if(correct_time<Time.time+1 && correct_time>Time.time){
		correct_time=-20;
		//コリジョン下のポジション補正
		this.transform.position=new Vector3(this.transform.position.x,correct_y,this.transform.position.z);
		ShowHook();
		}
        if (Global.isPlaying)
        {
            if (pl.btn_fish.activeSelf || btn_m.pan_fishing.activeSelf)
            {
                // Four UI states. Walking: only the fish button. Line in the water: reel buttons.
                // At a hole with the hook shown: bait and reel-down buttons. Anything else, such
                // as a camera animation: everything hidden.
                if (isWalking && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying)
                {
                    pl.btn_fish.SetActive(true);
					fish_pan.SetActive(false);
					btn_hook.SetActive(false);
					btn_reel_up.SetActive(false);
					btn_reel_down.SetActive(false);
                }
                else if (!isWalking && isRodShow)
                {
					fish_pan.SetActive(true);
					fps_i.enabled=false;
					btn_hook.SetActive(false);
					btn_reel_up.SetActive(true);
					btn_reel_down.SetActive(true);
                }
                else if (!isWalking && !isRodShow && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying)
                {
                    pl.btn_fish.SetActive(true);
					fish_pan.SetActive(true);
					fps_i.enabled=false;
					btn_hook.SetActive(true);
					btn_reel_up.SetActive(false);
					btn_reel_down.SetActive(true);
                }
                else
                {
                    fps_i.enabled=false;
                    pl.btn_fish.SetActive(false);
					fish_pan.SetActive(false);
					btn_hook.SetActive(false);
					btn_reel_up.SetActive(false);
					btn_reel_down.SetActive(false);
                }
                if (buranimate && !isAnimPlaying())
                {
                    buranimate = false;
                    isHookShow = true;
                    isWalking = false;
                }
				// Takes the first event's Y minus the last event's Y, then clamps it. For example,
				// a difference of 0.5 becomes 0.2 with its sign kept.
				dacc = Input.accelerationEvents.Length > 0 ? Input.accelerationEvents[0].acceleration.y - Input.accelerationEvents[Input.accelerationEvents.Length-1].acceleration.y : 0; 
				if (Mathf.Abs(dacc) > 0.2f) {dacc = 0.2f * dacc / Mathf.Abs(dacc);}
                
                // Touches are read only in the lower 79.5% of the screen. A strip of width
                // 131/1474 of the screen on the left controls depth. A vertical drag to the right
                // of it moves the rod 0.0015 units per pixel.
                if (Input.touchCount > 0 && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying && Input.GetTouch(0).position.y < Screen.height*0.79518074f)
                {
						touchDeltaPosition = Input.GetTouch(0).deltaPosition;
	                    if (!isWalking && isRodShow)
	                    {
	                        if (Input.GetTouch(0).position.x > Screen.width*131f/1474f)
	                        {
		                        rod.transform.position += new Vector3(0, 0.05f*speed*touchDeltaPosition.y, 0);
		                        RodUpCounter();
							}
	                    }
	                    if (!isWalking)
	                    {
	                        // In the left strip, a moving swipe down lowers the line one step and
	                        // a swipe up raises it one step.
	                        if (Input.GetTouch(0).position.x < Screen.width*131f/1474f && touchDeltaPosition.y != 0)
	                        {
	                            if (Input.GetTouch(0).phase == TouchPhase.Moved)
	                            {
	                                if (touchDeltaPosition.y < 0) HookDown();
	                                if (touchDeltaPosition.y > 0) HookUp();
	                            }
	                        }
	                    }
	                    // When the hook is on screen, a downward swipe in the main area also
	                    // lowers it, which casts the line.
	                    if (!isWalking && isHookShow && touchDeltaPosition.y < 0)
	                    {
	                        if (Input.GetTouch(0).position.x > Screen.width*131f/1474f)
							{
	                            if (Input.GetTouch(0).phase == TouchPhase.Moved) HookDown();
	                        }
	                    }
                }
                else if ((!isWalking && isRodShow) && Mathf.Abs(dacc) > 0.02f && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying)
                {
                    rod.transform.position += new Vector3(0, speedacs * dacc, 0);
                    RodUpCounter();
				}
				else if(!isWalking && isRodShow && Input.GetAxis("Mouse Y")!=0 && !GameObject.Find("Main Camera").GetComponent<Animation>().isPlaying){
                        float mp=0.02f*Input.GetAxis("Mouse Y");
                        rod.transform.position += new Vector3(0, mp, 0);
                        RodUpCounter();

				}
				else if(isWalking && snow_steps.isPlaying && (Time.time - stillwalk) > 1){
					snow_steps.Stop();
				}
                if (isRodShow)
                {
					// A default bite band used when either bound is still 0.
					if(deep1 == 0 || deep2 == 0){
						deep1 = -0.12f;
						deep2 = 0.33f;
					}
                    // A bite needs all of these: the line inside the depth band, bait on the hook,
                    // no strike yet, T seconds elapsed, enough rod swings, a matching fish, and
                    // the bobber animation idle.
                    if (curdeep > deep1 && curdeep < deep2 && !isNibble && hook > 0 && !HookSet && Time.time > NibbleTime + T && RodUp >= RodUpNeed && FishType > 0 && !GameObject.Find("Udochka").GetComponent<Animation>().isPlaying)
						
						{
						// A bite starts only in the first second after T runs out. Example:
						// NibbleTime 10 and T 5 bite at 15.4, but a first eligible check at 16.2
						// just restarts the wait from 16.2.
						if(Time.time > NibbleTime + T + 1f){NibbleTime = Time.time;} 
						else{
							NibbleTime = Time.time;
							FishIsNibble();
						}
						}
                    // During the first six catches the bobber animation keeps repeating while a
                    // strike or reel-in is still possible.
                    if (isNibble && Global.FishCnt<6)
                    {
                        if( (Time.time < NibbleTime + CatchTime1 && !HookSet) || (Time.time < CatchTime + CatchGotNeed && HookSet))
                        {
							if(!GameObject.Find("Udochka").GetComponent<Animation>().isPlaying){FishIsNibble();}
                        }
                    }
                    
                    if (isNibble && !HookSet && Time.time < NibbleTime + CatchTime1)
                    {
                        // Strike: the rod moved far enough, after CatchTime0 and before
                        // CatchTime1.
                        if (maxmousey > MouseYNeed && Time.time > NibbleTime + CatchTime0)
                        {
                            HookSetup();
                        }
                    }
                    if (isNibble && !HookSet && Time.time > NibbleTime + CatchTime1)
                    {
                        // Не подсек
                        if (maxmousey < MouseYNeed && maxmousey> 0.1f)
                        {
                       		// A weak strike lowers the threshold halfway toward what was reached.
                       		// For example, need 0.3 with 0.2 reached gives 0.25. Otherwise the
                       		// window grows by 30%/Lake: on lake 1, 0.9 becomes 1.17.
                       		MouseYNeed -= (MouseYNeed - maxmousey) / 2;
                            switchcth = true;
						}else{
						CatchTime1 = CatchTime1 * (1+0.3f/Global.Lake);
						}
                        isNibble = false;
						// Bait (hook 1 to 5) is lost when Random.Range(0,10) gives 3 to 9, which
						// is 7 out of 10. Wobblers are kept.
						if(hook < 6 && Random.Range(0,10) > 2)
						{hook = 0;}
                        InitNibbleCond();
                        HelpHookSet = Time.time;
                    }
                    // Shows the missed-strike hint 2 s after the miss. The weak-strike wording is
                    // used when the threshold was lowered.
                    if (HelpHookSet > 0 && Global.NeedHelp == 1 && !isHookShow && Time.time > HelpHookSet + 2)
                    {
                        CloseMessage = Time.time;
                        if (switchcth)
                        {
                            ui.ShowMsg(cth72);
                            switchcth = false;
                        }
                        else
                        {
                            ui.ShowMsg(cth7);
                        }
                        HelpHookSet = 0;
                    }

                    // Подсказка о том, что наживка убрана
                    if (Time.time > NibbleTime + 10 * NibbleMsg + 10 && hook == 0 && Global.NeedHelp == 1 && !isHookShow)
                    {
                        NibbleMsg += 2;
                        ui.ShowMsg(empHook);
                        CloseMessage = Time.time;
                    }                    

                    // Подсказка о неправильной глубине снасти
                    if (curdeep < deep1 || curdeep > deep2)
                    {
                        if (!isHookShow && Global.NeedHelp == 1 && hook != 0)
                        {
                            // Before any NibbleTime exists, the schedule counts from game time
                            // zero. After that it counts from NibbleTime.
                            if (Time.time > DeepMsg * 10 + 10 && NibbleTime == 0 || Time.time > NibbleTime + 10 * DeepMsg + 10 && NibbleTime > 0)
                            {
                                DeepMsg += 2;
                                ui.ShowMsg(chgdeep);
                                CloseMessage = Time.time;
                            }
                        }
                    }
                }
            }
        }
        // Waits for the caught-fish animations to finish before putting the hook back on screen.
        if (NeedToUpRod && !isAnimPlaying())
        {
            ShowHook();
            NeedToUpRod = false;
            if (Global.NeedHelp == 1 && !isHookShow)
            {
                ui.ShowMsg(cth4);
                CloseMessage = Time.time;
            }
        }        
        
        // Закрытие подсказок
        if (ui.wnd0.activeSelf && CloseMessage + 2 < Time.time && CloseMessage + 3 > Time.time)
            ui.wnd0.SetActive(false);
    }
    /// <summary>
    /// Clamps the rod height to [-3.9, -3] and counts swings. rodvneed trails t = 0.2 behind the
    /// rod in its direction of travel. After a reversal of at least 0.2 the rod crosses it, RodUp
    /// goes up by 1 and the target flips past the crossing point.
    /// </summary>
    private void RodUpCounter()
    {
        float t = 0.2f;
        float m = -3.9f;
        float m0 = -3f;
		// maxmousey is measured before clamping, only inside the strike window of an active bite
		// with no strike yet.
		if (Time.time > NibbleTime + CatchTime0 && isNibble && !HookSet && Time.time < NibbleTime + CatchTime1)
		{
				if(Mathf.Abs(rod.transform.position.y - NibbleRodPos) > maxmousey){maxmousey = Mathf.Abs(rod.transform.position.y - NibbleRodPos);}
		}
        if (rod.transform.position.y > m0)
            rod.transform.position = new Vector3(rod.transform.position.x, m0, rod.transform.position.z);
        if (rod.transform.position.y < m)
            rod.transform.position = new Vector3(rod.transform.position.x, m, rod.transform.position.z);
        if (rodvneed == 0)
        {
            rodvneed = rod.transform.position.y + t;
            if (rodvneed > 0.89f)
                rodvneed = rod.transform.position.y - t;
            lastrodpos = rod.transform.position.y;
        }
        else
        {
            if (rod.transform.position.y < lastrodpos && rodvneed > lastrodpos)
                rodvneed = rod.transform.position.y + t;
            if (rod.transform.position.y > lastrodpos && rodvneed < lastrodpos)
                rodvneed = rod.transform.position.y - t;
            if ((rod.transform.position.y > rodvneed && lastrodpos < rodvneed) || (rod.transform.position.y < rodvneed && lastrodpos > rodvneed))
            {
                RodUp += 1;
                if (lastrodpos > rod.transform.position.y)
                    rodvneed += t;
                else
                    rodvneed -= t;
            }
            lastrodpos = rod.transform.position.y;
        }
    }

    private void FishIsNibble()
    {
        // The depth and rod height are stored so that HookUp and RodUpCounter can measure from
        // them later.
        NibbleDeep = curdeep;
        NibbleRodPos = rod.transform.position.y;
        isNibble = true;
        RodUp = 0;
		// Random.Range with ints leaves out its upper bound. So lake 1 picks animations 2 to 3,
		// lake 2 picks 1 to 2, lake 3 picks 2 to 5, and higher lakes pick 3 to 6.
		if(Global.Lake == 1){bb = UnityEngine.Random.Range(2, 4);}
		if(Global.Lake == 2){bb = UnityEngine.Random.Range(1, 3);}
		if(Global.Lake == 3){bb = UnityEngine.Random.Range(2, 6);}
        if (Global.Lake > 3){bb = UnityEngine.Random.Range(3, 7);}
		if (bb == 1) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_up"); }
		if (bb == 2) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_down"); }
		if (bb == 3) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_2ticks"); }
		if (bb == 4) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_3ticks"); }
		if (bb == 5) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_slow"); }
		if (bb == 6) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_slow2"); }
		if (bb == 7) { GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_slow3"); }
		
		// Shows the bite hint with chance 4 in 10 (values 6 to 9), and only before a strike.
		if (UnityEngine.Random.Range(0, 10) > 5 && !HookSet) { ui.ShowMsg(Nibble); CloseMessage = Time.time; }
    }
    /// <summary>
    /// Подсечка
    /// </summary>
    private void HookSetup()
    {
        // Tunes the difficulty to the player. A strike made after 1.5×CatchTime0 shrinks
        // CatchTime1 by a third of the unused time: 0.9 with a strike at 0.6 gives 0.8. MouseYNeed
        // rises a third of the way toward maxmousey: need 0.3 with 0.6 reached gives 0.4.
        CatchTime = Time.time;
        HookSet = true;
        if (CatchTime1 > Time.time - NibbleTime && CatchTime0 * 1.5f < Time.time - NibbleTime)
            CatchTime1 -= (CatchTime1 - (Time.time - NibbleTime)) / 3;
        if (Global.Lake > 2)
        {
            CatchTime0 = CatchTime0 + 0.05f * CatchTime0;
        }
        if (maxmousey > MouseYNeed)
        {
            MouseYNeed += (maxmousey - MouseYNeed) / 3;
        }
        if (Global.NeedHelp == 1 && !isHookShow)
        {
            ui.ShowMsg(cth2);
            CloseMessage = Time.time;
            IcoKatushAnim = Time.time;
        }
    }
/// <summary>
/// Хватаем и получаем рыбу (или не получаем)
/// </summary>
private void CatchAndGot()
{
    // Called from HookUp once a hooked line reaches the top. It succeeds if reeling began from the
    // bite depth within CatchGotNeed seconds of the strike.
    if (CatchGotNeedTime < (CatchTime + CatchGotNeed))
    {
        // With argument 1, CalcGrow adds this catch to the hole's count.
        CalcGrow(1);
		if (Global.SFX == 0) vsplesk2.Play();
        ShowCaughtFish();
        NibbleTime = Time.time;
        RodUp = 0;
        hook = 0;
    HookSet = false;
        isNibble = false;
        // Success shrinks the allowance by the unused time divided by (1 + Lake). Need 3 s with 1
        // s taken on lake 1 gives 3 − 2/2 = 2.
        if (CatchGotNeed > (CatchGotNeedTime - CatchTime))
            CatchGotNeed -= (CatchGotNeed - CatchGotNeedTime + CatchTime) / (1 + Global.Lake);
    }
    else
    {
        isNibble = false;
        HookSet=false;
        hook = 0;
        ShowHook();
        
        // Failure grows the allowance toward the time taken, using the same (1 + Lake) divisor.
        if (hook == 0 && CatchGotNeed < (CatchGotNeedTime - CatchTime))
            CatchGotNeed += (-CatchGotNeed + CatchGotNeedTime - CatchTime) / (1 + Global.Lake);
        if (Global.NeedHelp == 1 && !isHookShow)
        {
            ui.ShowMsg(cth8);
            CloseMessage = Time.time;
        }
    }
}
/// <summary>
/// Поклевка снизу
/// </summary>
private void bobberDown()
{
    // Plays the downward bobber twitch when the mouse moves up fast, at most once a second and
    // only while the bobber is idle.
    if (!GameObject.Find("Udochka").GetComponent<Animation>().isPlaying && Time.time - AnimIsPlay > 1 && Input.GetAxis("Mouse Y") > 0.15f)
    {
        AnimIsPlay = Time.time;
        GameObject.Find("Udochka").GetComponent<Animation>().Play("NEWbobber_down");
    }
}
    /// <summary>
    /// Also closes the hint window. It turns on only the matching visual, so call HideHook first
    /// when hook changes.
    /// </summary>
    public void ShowHook()
    {
        ui.wnd0.SetActive(false);
        if (hook == 0)
        { empty_hook.SetActive(true); }
        if (hook == 1)
        { hookmormish.SetActive(true); }
        if (hook == 2)
        { hookmotil.SetActive(true); }
        if (hook == 3)
        { hookfish.SetActive(true); }
        if (hook == 4)
        { hookoparish.SetActive(true); }
        if (hook == 5)
        { hookkukur.SetActive(true); }
        if (hook == 6)
        { hookw6.SetActive(true); }
        if (hook == 7)
        { hookw7.SetActive(true); }
        if (hook == 8)
        { hookw8.SetActive(true); }
        if (hook == 9)
        { hookw9.SetActive(true); }
        if (hook == 10)
        { hookw10.SetActive(true); }

    }

    public void HideHook()
    {
        empty_hook.SetActive(false);
        hookmormish.SetActive(false);
        hookmotil.SetActive(false);
        hookfish.SetActive(false);
        hookoparish.SetActive(false);
        hookkukur.SetActive(false);
        hookw6.SetActive(false);
        hookw7.SetActive(false);
        hookw8.SetActive(false);
        hookw9.SetActive(false);
        hookw10.SetActive(false);
    }

    /// <summary>
    /// HideRod and ShowRod keep isRodShow in step with the rod animations. ShowRod also removes the
    /// hook visuals.
    /// </summary>
    public void HideRod()
    {
        if (isRodShow)
        {
            GameObject.Find("Udochka").GetComponent<Animation>().Play("hiderod");
            isRodShow = false;
        }

    }

    private void ShowRod()
    {
        if (!isRodShow)
        {
            GameObject.Find("Udochka").GetComponent<Animation>().Play("showrod");
            HideHook();
            isRodShow = true;
        }

    }

    /// <summary>
    /// Finds each fish under "FISH" whose FishType matches the chosen fish. For each one it freezes
    /// the fish and shows its display object and line. It drops a physics copy beside it and picks
    /// a random size and weight. The weight is added to Global.MEAT, the result is announced, and
    /// all of the fish's animations are played.
    /// </summary>
    private void ShowCaughtFish()
    {
        float x, y, z;
        float a;
        float dr = 0.1f;
        a = 0.0175f * GameObject.Find("Main Camera").transform.eulerAngles.y;
        HideRod();
        isRodShow = false;
        ui.ShowMsg(cth);
        CloseMessage = Time.time;
        NeedToUpRod = true;
        GameObject[] fishMass;
        fishMass = GameObject.FindGameObjectsWithTag("fish");
        foreach (GameObject fish in fishMass)
        {
            if (fish.transform.parent.name == "FISH")
            {
                if (fish.GetComponent<fish>().FishType == FishType)
                {
                    fish.GetComponent<fish>().g.SetActive(true);
                    fish.GetComponent<fish>().leska.SetActive(true);
                    fish.GetComponentInChildren<Rigidbody>().useGravity = false;
                    fish.GetComponentInChildren<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
                    fish.GetComponent<enable_mass>().enabled = false;
                    fish.GetComponent<fish>().g.transform.localEulerAngles = fish.GetComponent<fish>().gRotation;
                    fish.GetComponent<fish>().g.transform.position = fish.transform.position;
                    int fr = 0;
                    GameObject[] fishCopy;
                    fishCopy = GameObject.FindGameObjectsWithTag("fishCopy");
                    foreach (GameObject fC in fishCopy)
                    {
                        if (fC.GetComponent<fish>().FishType == FishType)
                        {
                            fr += 1;
                        }
                    }
                    x = fish.transform.position.x - GameObject.Find("Main Camera").transform.position.x;
                    z = fish.transform.position.z - GameObject.Find("Main Camera").transform.position.z;
                    // A copy is made only if the fish is more than 1 unit from the camera
                    // (|x|+|z|) and fewer than 10 copies of its type exist. Each copy is shifted
                    // along z by 0.1 × count × sin(yaw).
                    if (Mathf.Abs(x) + Mathf.Abs(z) > 1 && fr < 10)
                    {
                        x = fish.transform.position.x;
                        y = fish.transform.position.y;
                        z = fish.transform.position.z - dr * fr * Mathf.Sin(a);
                        rotation.eulerAngles = new Vector3(fish.transform.eulerAngles.x, fish.transform.eulerAngles.y, fish.transform.eulerAngles.z);
                        GameObject fcopy = Instantiate(fish, new Vector3(x, y, z), rotation);
                        fcopy.tag = "fishCopy";
                        fcopy.GetComponent<fish>().leska.SetActive(false);
                        fcopy.GetComponentInChildren<Rigidbody>().useGravity = true;
                        fcopy.GetComponentInChildren<Rigidbody>().constraints = RigidbodyConstraints.None;
                    }
                    // Certain hook and fish type pairs, and hook 3, draw from [0.8, 1] instead of
                    // [0.2, 1]. Squaring makes small fish more likely: 0.5 becomes 0.25, a quarter
                    // of the way from min to max.
                    float powr = UnityEngine.Random.Range(0.2f, 1);
if(FishType == 11||FishType == 7){if(hook==7){powr=UnityEngine.Random.Range(0.8f, 1);}}
if(FishType == 12||FishType == 14){if(hook==7){powr=UnityEngine.Random.Range(0.8f, 1);}}
if(hook==3){powr=UnityEngine.Random.Range(0.8f, 1);}
                    powr = powr * powr / 1;
					float rad =  Mathf.Lerp(fish.GetComponent<fish>().minScale, fish.GetComponent<fish>().maxScale,powr);
                    fish.GetComponent<fish>().g.transform.localScale = new Vector3(rad, rad, rad);
                    float rw = Mathf.Lerp(fish.GetComponent<fish>().minWeight, fish.GetComponent<fish>().maxWeight,powr);
                    Global.MEAT += rw;
                    Global.FISH++;
                    Global.FishCnt++;
					fa.LogEvent("fish_cnt",Global.FishCnt);
                    // ToString("#.##") followed by Parse rounds the weight to two decimals.
                    // Language 1 shows kilograms, and the other branch shows weight × 2.2 in
                    // pounds.
                    if(Global.LANGUAGE==1){ui.ShowMsg(l.L.w[Global.LANGUAGE, 12, 18] + fish.GetComponent<fish>().rus_name + l.L.w[Global.LANGUAGE, 12, 19] + float.Parse(rw.ToString("#.##")) + " кг.");}
					else{ui.ShowMsg(l.L.w[Global.LANGUAGE, 12, 18] + float.Parse((rw*2.2f).ToString("#.##")) + " lb. "+ fish.GetComponent<fish>().eng_name);}
                    msg.isMsgShow[1] = true;
                    msg.MsgTm[1] = Time.time+5;

                    foreach (AnimationState stt in fish.GetComponent<Animation>()) fish.GetComponent<Animation>().Play(stt.name);
                }
            }
        }
    }

    /// <summary>
    /// True while any fish under "FISH" is animating. This blocks the bait and drill buttons and
    /// delays NeedToUpRod.
    /// </summary>
    private bool isAnimPlaying()
    {
        GameObject[] fishMass;
        fishMass = GameObject.FindGameObjectsWithTag("fish");
        foreach (GameObject fish in fishMass)
        {
            if (fish.GetComponent<Animation>().isPlaying && fish.transform.parent.name == "FISH") return true;
        }
        return false;
    }
    
    /// <summary>
    /// Per-lake thresholds: lakes 5 and above reuse the lake 4 values. Start maps lake 0 to 1
    /// before this runs.
    /// </summary>
    private void InitLevelCond()
    {
        gr = 1;
        if (Global.Lake == 1)
        {
            CatchTime0 = 0.0f;
            CatchTime1 = 0.9f;
            MouseYNeed = 0.15f;
            CatchGotNeed = 3.0f;
            radius = 20;
            deathradius = 50;
            deathwalktime = 18;
        }
        if (Global.Lake == 2)
        {
            CatchTime0 = 0.2f;
            CatchTime1 = 0.6f;
            MouseYNeed = 0.2f;
            CatchGotNeed = 2.5f;
            radius = 30;
            deathradius = 40;
            deathwalktime = 12;
        }
        if (Global.Lake == 3)
        {
            CatchTime0 = 0.1f;
            CatchTime1 = 0.5f;
            MouseYNeed = 0.2f;
            CatchGotNeed = 2.3f;
            radius = 40;
            deathradius = 40;
            deathwalktime = 10;
        }
        if (Global.Lake == 4)
        {
            CatchTime0 = 0.1f;
            CatchTime1 = 0.5f;
            CatchGotNeed = 2f;
            MouseYNeed = 0.3f;
            radius = 50;
            deathradius = 25;
            deathwalktime = 10;
        }
        if (Global.Lake == 5 || Global.Lake > 5)
        {
            CatchTime0 = 0.1f;
            CatchTime1 = 0.5f;
            CatchGotNeed = 2f;
            MouseYNeed = 0.3f;
            radius = 50;
            deathradius = 25;
            deathwalktime = 10;
        }
    }

    /// <summary>
    /// Called for each new bait or cast. It restarts the bite timer and stroke count, then picks a
    /// fish that fits the lake, the hook and at least 10% of the depth reported by the depth
    /// component. From that fish it derives the wait T, the stroke target and the depth band. If
    /// nothing fits, FishType is 0 and no bite can start.
    /// </summary>
    private void InitNibbleCond()
    {
        NibbleTime = Time.time;
        RodUp = 0;
        maxmousey = 0;
        List<GameObject> fishMass = new List<GameObject>();
		float deeem = FindObjectOfType<depth>().curr_depth;
        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("fish"))
        {
            if (fish.transform.parent.name == "FISH" && System.Array.IndexOf(fish.GetComponent<fish>().lake, Global.Lake) > -1 && System.Array.IndexOf(fish.GetComponent<fish>().hooks, hook) > -1 && fish.GetComponent<fish>().minDepth < (deeem) * 0.9f)
            {
                fishMass.Add(fish);
            }
        }
        if (fishMass.Count == 0)
        {
            FishType = 0;
        }
        else
        {
            int i = UnityEngine.Random.Range(0, fishMass.Count);
            FishType = fishMass[i].GetComponent<fish>().FishType;
            // Integer Range leaves out its maximum. With FishType 3 and gr 1, T is 5 to 12 s and
            // RodUpNeed is 4 to 11.
            T = gr*UnityEngine.Random.Range(5, 10+FishType);
            RodUpNeed = UnityEngine.Random.Range(4, 9+FishType);
            // Maps the fish's depths onto the marker scale. With a range of 0.46, a hole depth of
            // 10 and minDepth 2: deep2 = 0.36 − 0.2 × 0.46 ≈ 0.268. Fish that can go deeper than
            // the hole get deep1 at a random 85–95% of the range.
            deep2 = deepmax - fishMass[i].GetComponent<fish>().minDepth / (deeem) * (deepmax - deepmin);
            if (fishMass[i].GetComponent<fish>().maxDepth > (deeem))
                deep1 = deepmax - UnityEngine.Random.Range(0.85f, 0.95f) * (deepmax - deepmin);
            else
                deep1 = deepmax - fishMass[i].GetComponent<fish>().maxDepth / (deeem) * (deepmax - deepmin);
        }
        // During the first six catches, a baited hook gets easy settings. The wait is 2 + FishCnt
        // up to 2 + 2×FishCnt s (for FishCnt 0 that is 2 s), with a 5 s window and at most 1
        // stroke. Later catches reset to fixed values instead of the per-lake ones.
        if (Global.FishCnt < 6)
        {
            if (hook > 0)
            {
                CatchTime0 = 0.0f;
                CatchTime1 = 5f;
                CatchGotNeed = 5;
				MouseYNeed = 0f;
				T = UnityEngine.Random.Range(2 + Global.FishCnt, 3 + Global.FishCnt * 2);
					RodUpNeed = Global.FishCnt > 2 ? 1 : 0;
            }
        }
        else
        {
            CatchTime0 = 0.0f;
            CatchTime1 = 0.9f;
            CatchGotNeed = 3.0f;
            MouseYNeed = 0.3f;
        }
    }
    private void Changelanguage()
    {
        cth = "Well Done! You caught this fish! ";
        empHook = "Looks like the fish ate the bait? Wind in the reel. ";
        Nibble = "Seems like its biting ... isn’t it time to strike? ";
        cth2 = "You got it hooked! Hurry up, wind in the reel! ";
        cth3 = "The bait is hooked. You can cast out the reel. ";
        cth4 = "Fish ate the bait. Put more bait on the hook.";
        cth5 = "The hook is baited. You can cast out the reel.";
        cth7 = "Aaah .... Too slow at setting the hook!";
        cth8="It got away ... you should have winded the reel faster ... ";
        cth77 = "It takes time for some fish to swallow the bait.";
        cth72 = "Too weak at setting the hook!";
        cth10 = "Choose a spot and drill a hole.";
        chgdeep = "Try to change the depth of gear.";
    }
    /// <summary>
    /// gr = 1 + a fifth of the catches at this exact hole and at every hole within radius of the
    /// fisher. Example: 3 catches here plus 2 nearby gives 2, which doubles T.
    /// </summary>
    private void CalcGrow(float cf)
    {
        float deem;
        int fii = 0;
        gr = 1;
        for (int i = 0; i < countfish.Length; i++)
        {
            // Stops nothing on empty slots but skips them. fii counts the occupied ones, so the
            // slots are expected to be filled from index 0 without gaps.
            if (lunkaposx[i] != 0 && lunkaposz[i] != 0)
            {
                if (transform.position.x == lunkaposx[i] && transform.position.z == lunkaposz[i])
                {
                        if (cf > 0)
                        {
						countfish[i] += 1;
                        }
                        gr +=(countfish[i] / 5);
                }
                else
                {
                deem = Mathf.Sqrt((fisher.transform.position.x - lunkaposx[i]) * (fisher.transform.position.x - lunkaposx[i]) + (fisher.transform.position.z - lunkaposz[i]) * (fisher.transform.position.z - lunkaposz[i]));
                if (deem < radius)
                {
                    gr +=(countfish[i] / 5);
                }
                }
                fii++;
            }
        }
        // A catch at a hole with no history records it in the next free slot with count 1, which
        // adds 0.1 to gr.
        if ((gr == 1) && (cf > 0))
        {
            countfish[fii] = 1;
            gr += countfish[fii] / 10;
            lunkaposx[fii] = transform.position.x;
            lunkaposz[fii] = transform.position.z;
        }

    }
    /// <summary>
    /// Destroys every dropped copy, moves each template fish back to the "FISH" object with a fixed
    /// rotation offset, and hides its display object.
    /// </summary>
    public void ClearFish()
    {
        GameObject[] fishMass;
        fishMass = GameObject.FindGameObjectsWithTag("fishCopy");
        for (int i = 0; i < fishMass.Length; i++)
        {
            fishMass[i].GetComponent<enable_mass>().enabled = false;
            Destroy(fishMass[i]);
        }
        fishMass = GameObject.FindGameObjectsWithTag("fish");
        for (int i = 0; i < fishMass.Length; i++)
        {
            if (fishMass[i].transform.parent.name == "FISH")
            {
                fishMass[i].transform.position = GameObject.Find("FISH").transform.position;
                fishMass[i].transform.eulerAngles = GameObject.Find("FISH").transform.eulerAngles + new Vector3(277.23f, 28.53f, 236.34f);
                fishMass[i].GetComponent<enable_mass>().enabled = false;
                fishMass[i].GetComponent<fish>().g.SetActive(false);
            }
        }
    }
	private void HookDown()
	{
	// With the line at the top, this press casts. It picks a fish for the hook, shows the rod and
	// puts the marker just below the top.
	if(curdeep>=deepmax)
		{
		HideHook();
		isHookShow = false;
		InitNibbleCond();
		ShowRod();
		RodUp = 0;
		curdeep = deepmax-0.01f;
		GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
		deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
		deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
		deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
        deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
        deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
    }
    else if (curdeep > deepmin+(deepmax-deepmin)/100)
    	{	
        // Swaps the other reel clip for this one so the two never play together.
        if(!GameObject.Find("Katushka").GetComponent<Animation>().isPlaying) {GameObject.Find("Katushka").GetComponent<Animation>().Play("katushka_pochas");}
        else {GameObject.Find("Katushka").GetComponent<Animation>().Stop("katushka");GameObject.Find("Katushka").GetComponent<Animation>().Play("katushka_pochas");}
		curdeep -= (deepmax-deepmin) / 10;
		GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
		deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
		deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
		deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
        deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
        deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
    }
    	// The sound plays on every press, even when the line is already at the bottom.
    	if (Global.SFX == 0) SoundRodDown.Play();
	}
	
	private void HookUp()
	{
        // Exact equality works because curdeep has not changed since FishIsNibble copied it. Only
        // the first reel step from the bite depth records the time.
        if (HookSet && curdeep == NibbleDeep)
        {
            CatchGotNeedTime = Time.time;
        }
        if (curdeep < deepmax)
		{
			curdeep += (deepmax-deepmin) / 10;
        if(!GameObject.Find("Katushka").GetComponent<Animation>().isPlaying) {GameObject.Find("Katushka").GetComponent<Animation>().Play("katushka");}
		else {GameObject.Find("Katushka").GetComponent<Animation>().Stop("katushka_pochas");GameObject.Find("Katushka").GetComponent<Animation>().Play("katushka");}
			GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
			deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
			deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
			deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
            deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
            deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
			if (Global.SFX == 0) SoundRodUp.Play();
        }
        // Reaching the top puts the marker one step above the water at deepmax + 0.046. A hooked
        // fish then goes to CatchAndGot, which may show the catch. Otherwise the rod is put away
        // and the hook is shown.
        if (curdeep >= deepmax && isRodShow)
		{
			curdeep = deepmax+(deepmax-deepmin)/10;
			GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
			deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
			deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
			deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
            deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
            deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
            if (HookSet)
            {
                if (Global.SFX == 0) SoundRodUp.Play();
                CatchAndGot();
                HideRod();
                isHookShow = true;
                HookSet = false;
            }
            else if (isRodShow)
            {
                if (Global.SFX == 0) SoundRodUp.Play();
                isHookShow = true;
                HideRod();
                ShowHook();
            }
        }
    }
	/// <summary>
	/// Puts the marker at the same above-water position that HookUp uses, without changing any
	/// state flags.
	/// </summary>
	public void DeepCorrectAfterStendUP()
	{
			curdeep = deepmax+(deepmax-deepmin)/10;
			GameObject.Find("deepball").GetComponent<GUITexture>().transform.position = new Vector3(GameObject.Find("deepball").GetComponent<GUITexture>().transform.position.x, curdeep, 1);
			deepball2.GetComponent<RectTransform>().anchorMin = new Vector2(deepball2.GetComponent<RectTransform>().anchorMin.x, curdeep+0.17f);
			deepball2.GetComponent<RectTransform>().anchorMax = new Vector2(deepball2.GetComponent<RectTransform>().anchorMax.x, curdeep+0.17f+0.062f);
			deepball2.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
            deepball2.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
            deepball2.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
	}
}
