/*
 * Stores a public, initially empty list of prefab GameObjects.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildManager : MonoBehaviour
{
	public List <GameObject> Prefabs = new List<GameObject> ();
}
