/*
 * The menu's fish window. onStart, called by lng once the menu texts are filled, takes the text
 * table for the window, as LakeInfo.onStart does.
 */
using UnityEngine;

public class FishWnd : MonoBehaviour {

	Lang L;

	public void onStart() {
		L = FindObjectOfType<lng>().L;
	}
}
