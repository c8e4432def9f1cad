/*
 * Each frame flags the bike as stopped while its MotorControl speed is under 1.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour
{
		public bool stop = true;

		void Update ()
		{
				stop = GetComponent<MotorControl> ().speed < 1f;
		}
}
