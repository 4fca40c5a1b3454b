/*
 * Keeps the distance of the last killing shot: DamageManager writes it, MsgSys shows it in
 * message 12.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	public float lastestDistance;
}
