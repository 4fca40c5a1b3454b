/*
 * Data of one catchable fish: the lakes it lives in and the baits (hook numbers) it takes, its
 * depth range, the scale and weight range a catch is drawn from (shorter to longer, lighter to
 * heavier), its type number, the model g shown when caught (turned to gRotation) with its line
 * leska, and its Russian and English names.
 */
using UnityEngine;

public class fish : MonoBehaviour {
	public int[] lake = new int[0];
	public int[] hooks = new int[0];
	public float minDepth;
	public float maxDepth;
	public float minScale;
	public float maxScale;
	public float minWeight;
	public float maxWeight;
	public int FishType;
	public GameObject g;
	public GameObject leska;
	public Vector3 gRotation;
	public string rus_name;
	public string eng_name;
}
