using UnityEngine;

public class btn_menu : MonoBehaviour {

	private lng ln;

	private void Start () {
		ln = UnityEngine.Object.FindObjectOfType<lng>();
	}
}
