/*
 * An animal's health: hp now, hp0 at full health (Enemy stops a dead animal and heals a hurt one
 * up to hp0). ApplyDamage lowers hp; the hit that brings it to zero is a kill: the shot's distance
 * goes to ScoreManager.lastestDistance and MsgSys message 12 is raised by clearing its flag. Hits
 * on a dead animal change nothing; force and suffix (the body part) are not used here.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {
	public int hp = 100;
	public int hp0 = 100;

	public void ApplyDamage(int damage, Vector3 force, float distance, int suffix) {
		if (hp <= 0) return;
		hp -= damage;
		if (hp > 0) return;
		hp = 0;
		ScoreManager score = FindObjectOfType<ScoreManager>();
		if (score != null) score.lastestDistance = distance;
		MsgSys msg = FindObjectOfType<MsgSys>();
		if (msg != null && msg.isMsgShow != null) msg.isMsgShow[12] = false;
	}
}
