/*
 * Shows a loading screen while the lake scene chosen by Global.Lake loads asynchronously,
 * stretching the bar p2 to match progress and showing ads when the ad manager allows.
 */
using System.Collections;
using UnityEngine;

public class preloader: MonoBehaviour
{
	public AsyncOperation async;
	
	public	bool	isLoading;
	
	private string 	k;
	
	private	float	y1;
	
	private	float	stime;
	
	private	bool	isCalc = false;

	private	AdmobUIManagerNEW	admob;
	
	void Start(){
		admob	=	FindObjectOfType<AdmobUIManagerNEW>();
		isLoading	=	true;
		stime		=	Time.time;
		StartCoroutine("LoadLevel");
	}
	
	void Update(){

	}
	
	void OnGUI(){
		
			if(async!=null){
		if(isLoading){
		// Progress from 0 to 1 maps the bar's right anchor from 0.28 to 0.785, so at 0.5 it is
		// 0.5325. Offsets are then zeroed so the bar follows its anchors.
		GameObject.Find("p2").GetComponent<RectTransform>().anchorMax = new Vector2(Mathf.Lerp(0.28f,0.785f, async.progress),0.128f);
		GameObject.Find("p2").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
		GameObject.Find("p2").GetComponent<RectTransform>().offsetMax	=	new Vector2(0,0);
		GameObject.Find("p2").GetComponent<RectTransform>().offsetMin	=	new Vector2(0,0);
		}
		if((async.progress*100f)>50f && !isCalc){
			isCalc		=	true;
		}
		// Checked on every OnGUI call once loading has started.
		if(admob.isAdsShow()){
			admob.ShowAds();
		}
				}
	}
	
	

	IEnumerator	LoadLevel()
	{
		async = Application.LoadLevelAsync("lake1-"+Global.Lake);
		// Подождать, пока сцена не загрузится
		while (!async.isDone)
		{
			
			yield return null;
		}
		isLoading = false;
		yield return async;
	}

}
