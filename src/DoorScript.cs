/*
 * A door that opens and closes. MoveDoor turns it over MoveTime seconds from where it stands to
 * DoorOpen or DoorClose (local euler angles); the door cannot be used while it moves, and
 * DoorStatus records whether it ended open.
 */
using System.Collections;
using UnityEngine;

public class DoorScript : MonoBehaviour {
	public bool CanUse = true;
	public bool DoorStatus = false;
	public Vector3 DoorOpen = new Vector3(0, 90, 0);
	public Vector3 DoorClose = Vector3.zero;
	public float MoveTime = 1;

	public IEnumerator MoveDoor(Vector3 target) {
		CanUse = false;
		Vector3 start = DoorStatus ? DoorOpen : DoorClose;
		for (float t = 0; t < 1; t += Time.deltaTime / MoveTime) {
			transform.localEulerAngles = Vector3.Lerp(start, target, t);
			yield return null;
		}
		transform.localEulerAngles = target;
		DoorStatus = target == DoorOpen;
		CanUse = true;
	}
}
