/*
 * Plays the fisherman's sit and drill animations from held keys. Q sits him down and shows the box
 * mesh, E starts drilling on both the fisherman and drill animators, and Escape ends both.
 */
using UnityEngine;

public class fishmanConditions : MonoBehaviour {
	private Animator fm_animator;

	private Animator drill_animator;

	public bool isSit;

	public bool isDrilling;

	public GameObject fbox;

	public GameObject fdrill;

	public GameObject frod;

    void Start()
    {
		fm_animator = GetComponent<Animator>();
		drill_animator = fdrill.GetComponent<Animator>();
    }

    void Update()
    {
        // The bool flags keep each parameter from being set again on every frame while a key is
        // held.
        if (Input.GetKey(KeyCode.Q) && !isSit)
        {
			fbox.GetComponent<MeshRenderer>().enabled = true;
			fm_animator.SetBool("isSit", true);
			isSit = true;
		}
        if (Input.GetKey(KeyCode.E) && !isDrilling)
        {
			fm_animator.SetBool("isDrilling", true);
			drill_animator.SetBool("isDrilling", true);
			isDrilling = true;
		}
        // Both Escape checks run in the same frame, so holding Escape clears drilling and sitting
        // together.
        if (Input.GetKey(KeyCode.Escape) && isDrilling)
        {
			fm_animator.SetBool("isDrilling", false);
			drill_animator.SetBool("isDrilling", false);
			isDrilling = false;
		}
        if (Input.GetKey(KeyCode.Escape) && isSit)
        {
			fm_animator.SetBool("isSit", false);
			isSit = false;
			fbox.GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
