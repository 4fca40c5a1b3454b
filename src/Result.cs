/*
 * Loads saved player records from PlayerPrefs, ranks them and fills a results window. onStart must
 * run before ShowResult. It copies the localized string table and builds the sorted list.
 * ShowResult then renders that list into rows named wnd{n}_txt, 1wnd{n}_txt and 2wnd{n}_txt.
 * ResetResult clears the same keys and closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result : MonoBehaviour {
	
	/// <summary>
	/// Copy of the localized string table, indexed as [language, group, entry].
	/// </summary>
	Lang L;
	
	List<Mans>mans;
	
	public	GameObject	wnd;

	public void onStart (){
		mans		= new List<Mans>();
		L.w= FindObjectOfType<lng>().L.w; 
		// Suffixed slots 3 to 12 hold the other records, and a slot is skipped when its saved name
		// is empty, so the list ends up with between 1 and 11 entries.
		for(int i=3;i<13;i++){
		if(PlayerPrefs.GetString("manname"+i.ToString())!=string.Empty){
		mans.Add(new Mans(PlayerPrefs.GetString("manname"+i.ToString()),PlayerPrefs.GetInt("total_fishcnt"+i.ToString()),PlayerPrefs.GetInt("fishmass"+i.ToString()))	);
				}
		}
		// The unsuffixed keys are always added, even when their name is empty.
		mans.Add(new Mans(PlayerPrefs.GetString("manname"),PlayerPrefs.GetInt("total_fishcnt"),PlayerPrefs.GetInt("fishmass"))	);
		// The order comes from the comparison defined by Mans.
		mans.Sort();
	}

	public void ShowResult (){
		wnd.SetActive(true);
		int	cnt		=	mans.Count;
		print(mans.Count);
		// Rows are filled from the bottom. The first sorted entry goes to row cnt and each pass
		// decrements cnt, so with 3 entries they land in rows 3, 2 and 1.
		if(cnt >1)
		foreach(Mans man in mans){
		// The entry whose name matches entry 13 of group 12 is coloured yellow and sets the
		// header. The header uses the one-line text only when that entry lands in row 1, and
		// otherwise shows its row number.
		if(man.name == L.w[Global.LANGUAGE,12,13]){
		if(cnt ==1){
		GameObject.Find("wnd0_txt").GetComponent<UnityEngine.UI.Text>().text =	L.w[Global.LANGUAGE,12,0];
		}else {
		GameObject.Find("wnd0_txt").GetComponent<UnityEngine.UI.Text>().text =	L.w[Global.LANGUAGE,12,1]+" "+cnt.ToString()+L.w[Global.LANGUAGE,12,2];	
		}
		GameObject.Find("wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().color	=	Color.yellow;
		GameObject.Find("1wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().color	=	Color.yellow;
		GameObject.Find("2wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().color	=	Color.yellow;
		}
		GameObject.Find("wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().text 	=	cnt.ToString()+". "+man.name;
		GameObject.Find("1wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().text 	=	man.fishcnt+" "+L.w[Global.LANGUAGE,12,14];
		if(Global.LANGUAGE==2){
		// Stored mass is in hundredths: 1234 shows as 12.34, or with language 2 as 1234*2.2/100 =
		// 27.148, rounded to 27.15.
		GameObject.Find("2wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().text 	=	float.Parse((man.fishmass*2.2f/100f).ToString("0.##"))+" "+L.w[Global.LANGUAGE,12,15];
		}else {
		GameObject.Find("2wnd"+cnt.ToString()+"_txt").GetComponent<UnityEngine.UI.Text>().text 	=	float.Parse((man.fishmass/100f).ToString("0.##"))+" "+L.w[Global.LANGUAGE,12,15];
			
		}
		
		cnt--;
		}
		else{
		// Reached only when the list holds just the one unsuffixed entry.
		GameObject.Find("wnd0_txt").GetComponent<UnityEngine.UI.Text>().text =	L.w[Global.LANGUAGE,12,17];
		}
		GameObject.Find("btnResultText").GetComponent<UnityEngine.UI.Text>().text =	L.w[Global.LANGUAGE,12,16];
	}
	public void ClsResult (){
		wnd.SetActive(false);
	}
	
	public void ResetResult (){
		// Clears exactly the keys onStart reads, then hides the window.
		for(int i=3;i<13;i++){
			if(PlayerPrefs.GetString("manname"+i.ToString())!=string.Empty){
				PlayerPrefs.SetString("manname"+i.ToString(),string.Empty);
				PlayerPrefs.SetInt("total_fishcnt"+i.ToString(),0);
				PlayerPrefs.SetInt("fishmass"+i.ToString(),0);
				
				
			}
		}
		PlayerPrefs.SetString("manname",string.Empty);
		PlayerPrefs.SetInt("total_fishcnt",0);
		PlayerPrefs.SetInt("fishmass",0);	
		ClsResult();
	}
	

}
