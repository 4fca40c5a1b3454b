/*
 * Stands in for Unity Standard Assets' ThirdPersonCharacter, which walks a character through its
 * animation. Here Move shifts the transform along the ground (y dropped) by move * MoveSpeed per
 * second. The rival (man_fishing) passes its heading times 30 * deltaTime, about 0.6 at the usual
 * 0.02 s step, so it walks about 3 units a second and stops within a step of its target. Crouch
 * and jump are not used.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public float MoveSpeed = 5f;

		public void Move(Vector3 move, bool crouch, bool jump)
		{
			transform.position += new Vector3(move.x, 0f, move.z) * MoveSpeed * Time.deltaTime;
		}
	}
}
