/*
 * Sits on every fish; the game only ever switches it off (when a fish is caught or cleared), so it
 * has nothing to do.
 */
using UnityEngine;

public class enable_mass : MonoBehaviour {
}
