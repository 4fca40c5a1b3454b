/*
 * Turns a bullet hit on a head collider into damage, with defaults Suffix 2 and triple damage. It
 * sends them to the assigned DamageManager, or to the one on RootObject, then plays the hit sound
 * and runs the base handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {
    public DamageManager damageManage;
    public int Suffix = 2;
    public float DamageMult = 3;
    // Use this for initialization
    void Start () {
	    if(damageManage == null)
        {
            damageManage = RootObject.GetComponent<DamageManager>();
        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        float distance = Vector3.Distance(bullet.pointShoot, hit.point);
        if (damageManage)
        {
			// Damage 25 at the default multiplier 3 gives 75; fractions are truncated.
			int damage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(damage, bullet.transform.forward * bullet.HitForce, distance, Suffix);
        }
        AddAudio(hit.point);

        base.OnHit(hit, bullet);
    }
}
