/*
 * Makes sure LootAtObject is set, falling back to this hierarchy's root object.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
		
	public GameObject LootAtObject;
	
	// Use this for initialization
	void Start () {
		
		if(LootAtObject == null)
		{
           LootAtObject = transform.root.gameObject;
		}
      
		
	}
	

}
