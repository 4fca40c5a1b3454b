/*
 * Base of the parts a bullet can hit. RootObject defaults to the hierarchy's root in Awake, before
 * the Hit_* Start methods look up the DamageManager on it. AddAudio plays HitSound, if set, when
 * sound is on. OnHit adds nothing here; the Hit_* parts do the work.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {
	public GameObject RootObject;
	public AudioSource HitSound;

	protected void Awake () {
		if (RootObject == null)
		{
			RootObject = transform.root.gameObject;
		}
	}

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}

	public void AddAudio(Vector3 point)
	{
		if (HitSound != null && Global.SFX == 0)
		{
			HitSound.Play();
		}
	}
}
