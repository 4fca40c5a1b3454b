/*
 * Stands in for Unity Standard Assets' FPSController (first-person look and walk). The game only
 * switches it on and off through enabled; nothing is moved here.
 */
using UnityEngine;

public class FPSController : MonoBehaviour
{
}
