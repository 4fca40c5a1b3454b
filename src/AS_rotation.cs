/*
 * Rotates the object by Speed degrees every frame, so the turn rate follows the frame rate.
 */
using UnityEngine;

public class AS_rotation : MonoBehaviour {
	public Vector3 Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 transform.Rotate(Speed);
	}
}
