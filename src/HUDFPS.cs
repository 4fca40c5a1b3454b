/*
 * Measures frame rate in half-second windows and counts how many windows reached 20, 30, 40 and 50
 * FPS. About five seconds after Start, and only if the PlayerPrefs flag isgraf0 is not yet set, it
 * sets Global.GRAF1 from those counts. It then saves the flag so later launches skip this step,
 * and has levels clear and reload the scene. CheckFPS reads the same counters and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class HUDFPS : MonoBehaviour
{
    private bool debuggg = false;
    public float updateInterval = 0.5f;

    private float accum   = 0;
    private int   frames  = 0;
    private float timeleft;

    private int lev = 1;
    private int interval = 3;

    private float sumcnt=0;
    private float cnt=0;
    private float deltatime=5;
    private float deltatime0=10;
    private bool GroundDisabled=false;
    private string msg=string.Empty;
    private bool isgraf0=false;

	private float m20=0, m30=0, m40=0, m50=0;
	private float mm_speed;
    float loadtime;

    void Start() {

		if(PlayerPrefs.GetInt("isgraf0")==1) isgraf0=true;
        timeleft = updateInterval;   
		loadtime = Time.time;
    }


	/// <summary>
	/// Returns 0 to 4 for the highest threshold met in more than 80% of windows, since later ifs
	/// overwrite earlier ones. Before any window is counted, 0/0 is NaN, every comparison is false,
	/// and the result is 0.
	/// </summary>
	public int CheckFPS() {
		int dd = 0;
		if(m20/sumcnt >  0.8f)  dd = 1;
		if(m30/sumcnt >  0.8f)  dd = 2;
		if(m40/sumcnt >  0.8f)  dd = 3;
		if(m50/sumcnt >  0.8f)  dd = 4;
		return dd;
    }

    void Update () {
        timeleft -= Time.deltaTime;
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
 
        if( timeleft <= 0.0 )
        {
            float fps = accum/frames;
            string format = string.Format("{0:F2} FPS",fps);
            timeleft = updateInterval;

			if(fps<10)  cnt++;
			if(fps>=20)     m20++;
			if(fps> 30)     m30++;
			if(fps> 40)     m40++;
			if(fps> 50)     m50++;
			sumcnt++;

            if(debuggg) gameObject.GetComponent<Text>().text = msg + "  " + format + " : " + cnt;

            accum = 0.0F;
            frames = 0;
        }
 


		if((Time.time-loadtime>deltatime ) && (isgraf0==false)) {
			isgraf0 = true;
		    float kk = 0;
            if (Global.GRAF1 == 0)
            {
				Global.GRAF1 = 1;
			}
			// Example: 10 windows, 9 of them above 30 FPS, gives 0.9 for m20 and m30, so GRAF1
			// ends at 3. If no bucket passes, GRAF1 keeps its value, or 1 if it was 0.
			if (m20 / sumcnt > 0.8f) Global.GRAF1 = 2;
			if (m30 / sumcnt > 0.8f) Global.GRAF1 = 3;
			if (m40 / sumcnt > 0.8f) Global.GRAF1 = 4;
			if (m50 / sumcnt > 0.8f) Global.GRAF1 = 5;
			PlayerPrefs.SetInt("isgraf0",1);

			if(debuggg) GameObject.Find("gui04").GetComponent<Text>().text = "cnt: " + sumcnt + " t:" + (Time.time-loadtime) +"  m20:" + m20/sumcnt + "   m30:" + m30/sumcnt;
	        FindObjectOfType<levels>().LevelReset();
	        FindObjectOfType<levels>().LoadLevel();
		}

		if(cnt>10000) cnt = 0;
    }


}
