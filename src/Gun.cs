/*
 * A gun's cartridges: AmmoPack spare ones; trading meat adds a ClipSize to it
 * (btn_main.ChangeMeatBullet).
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public int AmmoPack;
	public int ClipSize;
}
