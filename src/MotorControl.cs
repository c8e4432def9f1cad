/*
 * Moves the player's bike from touches held on the HUD's lean rects. Each Update picks a
 * direction, eases speed toward a target, derives the gear, moves the bike along its forward axis,
 * scores the distance from its starting z and counts one lap at the finish line. Boost makes
 * target and rate 1.5 times as large for boostTime seconds.
 */
using UnityEngine;

public class MotorControl : MonoBehaviour
{
		public static int totalPoints;
		public bool start;
		public float speed;
		public int currentGear = 1;
		public float topSpeed = 160f;
		public float acceleration = 25f;
		public float boostTime = 3f;
		public Transform finishLine;
		float boostLeft;
		float startZ;
		bool finished;

		void Start ()
		{
				totalPoints = 0;
				startZ = transform.position.z;
		}

		public void Boost ()
		{
				boostLeft = boostTime;
		}

		void Update ()
		{
				CoinAct hud = GetComponent<CoinAct> ();
				Vector3 touch = new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0f);
				bool held = !start && Input.GetMouseButton (0);
				bool up = held && hud.LeanUpRect.Contains (touch);
				bool down = held && hud.LeanDownRect.Contains (touch);
				bool reverse = currentGear == 0;
				// From a standstill the pedal chooses the way: LeanDown reverses, LeanUp goes forward.
				if (speed < 1f && (up || down))
						reverse = down;
				boostLeft -= Time.deltaTime;
				float boost = boostLeft > 0f ? 1.5f : 1f;
				if (reverse ? down : up)
						speed = Mathf.MoveTowards (speed, reverse ? topSpeed * 0.15f : topSpeed * boost, acceleration * boost * Time.deltaTime);
				else
						speed = Mathf.MoveTowards (speed, 0f, (up || down || start ? 3f : 0.5f) * acceleration * Time.deltaTime);
				// Gear is 1 below 40 and one more per 40, capped at 5. Reverse shows as gear 0,
				// which keeps the next frame reversing.
				currentGear = reverse ? 0 : Mathf.Min (1 + (int)(speed / 40f), 5);
				transform.position += transform.forward * ((reverse ? -speed : speed) / 3.6f * Time.deltaTime);
				totalPoints = (int)(transform.position.z - startZ);
				if (!finished && transform.position.z >= finishLine.position.z) {
						finished = true;
						Common.instance.lap++;
				}
		}
}
