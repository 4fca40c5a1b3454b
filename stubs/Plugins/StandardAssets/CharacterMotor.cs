/*
 * Stands in for Unity Standard Assets' CharacterMotor (the player's walking physics). The game only
 * switches it on and off through enabled; nothing is moved here.
 */
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
}
