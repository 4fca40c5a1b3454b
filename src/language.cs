/*
 * Button handlers set Global.LANGUAGE, play the check sound and load the menu scene.
 */
using UnityEngine;




public class language : MonoBehaviour {
	public AudioSource check;

	void Update() {
		
	}


	public void onEng()
	{
		Global.LANGUAGE = 2;
		check.Play();
		Application.LoadLevel("menu");
	}

	public void onRus()
	{
		Global.LANGUAGE = 1;
		check.Play();
		Application.LoadLevel("menu");
	}
}
