/*
 * Finds and keeps the scene's lng component when the object starts.
 */
using UnityEngine;

public class btn_menu : MonoBehaviour {

	private lng ln;

	private void Start () {
		ln = FindObjectOfType<lng>();
	}
}
