/*
 * A component holding a building piece's prefab, preview prefab, rotation step, layer and kind
 * (BuildType, declared in BuildType.cs).
 */
using UnityEngine;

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
