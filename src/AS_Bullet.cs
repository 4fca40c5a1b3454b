/*
 * A fired bullet as the hit parts read it: its damage, the push it gives along its flight
 * (transform.forward * HitForce) and the point it was shot from, for the shot's distance.
 */
using UnityEngine;

public class AS_Bullet : MonoBehaviour {
	public int Damage;
	public float HitForce;
	public Vector3 pointShoot;
}
