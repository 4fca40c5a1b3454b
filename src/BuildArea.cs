/*
 * Marks a box region as a build area. On wake it moves to the "BLayer" layer, and every frame, in
 * edit mode too, it copies Size and Center into the required BoxCollider. Gizmos always draw a
 * white wire box and, when selected, a translucent green or red box depending on CanBuild.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(BoxCollider))]
public class BuildArea : MonoBehaviour
{
	public Vector3 Center;
	public bool CanBuild = true;
	public Vector3 Size = new Vector3 (1, 0.1f, 1);
	
	void Awake ()
	{
		gameObject.layer = LayerMask.NameToLayer ("BLayer");
	}

	void Update ()
	{
		if (GetComponent<BoxCollider> () == null) {
			return;
		}
		GetComponent<BoxCollider> ().size = Size;
		GetComponent<BoxCollider> ().center = Center;
	}
	
	void OnDrawGizmos ()
	{
		if (GetComponent<BoxCollider> () == null) {
			return;
		}
		
		Gizmos.color = Color.white;
		Gizmos.DrawWireCube (GetComponent<BoxCollider> ().bounds.center, GetComponent<BoxCollider> ().bounds.size);
	}
	
	void OnDrawGizmosSelected ()
	{
		if (GetComponent<BoxCollider> () == null) {
			return;
		}
	
		if (CanBuild == true) {
			Gizmos.color = new Color (0, 255f, 0, 0.5f);
		} else {
			Gizmos.color = new Color (255f, 0, 0, 0.5f);
		}
		Gizmos.DrawCube (GetComponent<BoxCollider> ().bounds.center, GetComponent<BoxCollider> ().bounds.size);
	}
}
