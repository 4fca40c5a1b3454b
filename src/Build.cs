/*
 * Defines piece kinds and a component holding a piece's prefab, preview prefab, rotation step and
 * layer.
 */
using UnityEngine;

public enum BuildType { wall, floor, ceiling };

[System.Serializable]
public class Build : MonoBehaviour
{
	public GameObject Prefab;
	public GameObject PrefabPreview;
	public bool CanRotate = false;
	public float DegressRotate = 90;
	public LayerMask Layer;
	public BuildType Type;
}
