/*
 * Ensures at least 2 money, then opens the language scene when Global.LANGUAGE is 0, or the menu
 * otherwise.
 */
using UnityEngine;

public class start : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		if(Global.MONEY<2)
		Global.MONEY	=	2;
		if(Global.LANGUAGE==0){
			Application.LoadLevel("language");
		}else {
			Application.LoadLevel("menu");
		}
		
	}

}
