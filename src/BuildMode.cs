/*
 * Building mode's panels: Types holds the piece types, CurrentInstance is the piece being placed
 * (btn_main hides Types and destroys it when building mode ends). btn_show_types2 shows Types.
 */
using UnityEngine;

public class BuildMode : MonoBehaviour {
	public GameObject Types;
	public GameObject CurrentInstance;

	public void btn_show_types2() {
		Types.SetActive(true);
	}
}
