/*
 * Stands in for Unity Standard Assets' FPSInputController (keyboard walking input). The game only
 * switches it on and off through enabled; no input is read here.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
