/*
 * Turns a bullet hit on a body collider into damage. The damage, the bullet's push force along its
 * path, the distance from the shooting point and Suffix go to the assigned DamageManager, or to
 * the one on RootObject when none is assigned. It then plays the hit sound and runs the base hit
 * handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
    public int Suffix = 0;
    public DamageManager damageManage;


    public float DamageMult = 1;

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
			// The cast truncates: Damage 25 with DamageMult 1.5 gives 37.
			int damage = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(damage, bullet.transform.forward * bullet.HitForce, distance, Suffix);
        }

        AddAudio(hit.point);

        base.OnHit(hit, bullet);
    }
}
