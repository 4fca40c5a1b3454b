/*
 * When the object starts, sets every Rigidbody on it and its children to startingVelocity once, so
 * all ragdoll parts launch together.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour
{
    public Vector3 startingVelocity = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        foreach (Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody>())
        {
            rb.velocity = startingVelocity;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
