/*
 * Moves an opponent along its forward axis, easing speed toward topSpeed, or toward 0 while start
 * is set.
 */
using UnityEngine;

public class OpponentMotorControll1 : MonoBehaviour
{
		public bool start;
		public float topSpeed = 150f;
		public float acceleration = 25f;
		public float speed;

		void Update ()
		{
				speed = Mathf.MoveTowards (speed, start ? 0f : topSpeed, acceleration * Time.deltaTime);
				transform.position += transform.forward * (speed / 3.6f * Time.deltaTime);
		}
}
