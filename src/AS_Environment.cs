/*
 * The sniper kit's environment; only its type is used (AS_SniperKit.Environment).
 */
using UnityEngine;

public class AS_Environment : MonoBehaviour {
}
