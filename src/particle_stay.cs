/*
 * Each frame, fires a particle burst from a chosen water object's child ParticleEmitter whenever
 * that emitter's continuous emission is off.
 */
using UnityEngine;

public class particle_stay : MonoBehaviour
{
    bool isEmit;
    void Start()
    {

    }
    void Update()
    {
	    GameObject watercul;
        // A parent named "FISH" uses the scene's "Water Fountain"; otherwise the grandparent's
        // man_fishing supplies last_lunka.
        if (transform.parent.name == "FISH")
	    watercul = GameObject.Find("Water Fountain");
        else
        watercul = transform.parent.transform.parent.GetComponent<UnityStandardAssets.Characters.ThirdPerson.man_fishing>().last_lunka;
   
        if (!watercul.transform.GetComponentInChildren<ParticleEmitter>().emit)
            if (!isEmit)
            {
                watercul.transform.GetComponentInChildren<ParticleEmitter>().Emit();
            }

    }
}
