/*
 * Holds shared race state for one player and three opponent bikes: a lap counter, the brake flag
 * and the player's place. Awake clears every bike's start flag and Start hides opponents by level.
 * Update then copies brake to all start flags each frame and, while CoinAct is Idle, ranks the
 * player by z coordinate.
 */
using UnityEngine;

public class Common : MonoBehaviour
{
		/// <summary>
		/// Set in Awake to the most recently awoken instance.
		/// </summary>
		public static Common instance = null;
		public int lap;
		public int Midlap; 
		public int TimeLaps;
		public int OppLap; 
		public int position;
		public bool brake=true;
		
		public GameObject bike1;
		public GameObject bike2;
		public GameObject bike3;
		public GameObject playerBike;
	
		int level;
		void Start()
		{
				level = PlayerPrefs.GetInt("KnockOutLevel");
				// Level 2 and above drop bike3, and level 3 also drops bike2.
				if (level >= 2)
						bike3.SetActive (false);
				if (level == 3)
						bike2.SetActive (false);
		}
		void Awake ()
		{
				instance = this;
				bike1.GetComponent<OpponentMotorControll1> ().start = false;
				bike2.GetComponent<OpponentMotorControll2> ().start = false;
				bike3.GetComponent<OpponentMotorControll3> ().start = false;
				playerBike.GetComponent<MotorControl> ().start = false;
		}
		void Update ()
		{
				// start follows brake directly: brake true sets every start flag true, and false
				// sets them all false.
				if (brake) {
						bike1.GetComponent<OpponentMotorControll1> ().start = true;
						bike2.GetComponent<OpponentMotorControll2> ().start = true;
						bike3.GetComponent<OpponentMotorControll3> ().start = true;
						playerBike.GetComponent<MotorControl> ().start = true;
				} else {
						bike1.GetComponent<OpponentMotorControll1> ().start = false;
						bike2.GetComponent<OpponentMotorControll2> ().start = false;
						bike3.GetComponent<OpponentMotorControll3> ().start = false;
						playerBike.GetComponent<MotorControl> ().start = false;
				}

				// Place is 1 plus the number of opponents with a greater z. For example, two bikes
				// ahead gives place 3.
				if (transform.root.GetComponent<CoinAct> ().race_mode.Equals ("Idle")) {
						position = 1;
						if (bike1.transform.position.z > playerBike.transform.position.z)
								position++;
						if (bike2.transform.position.z > playerBike.transform.position.z)
								position++;
						if (bike3.transform.position.z > playerBike.transform.position.z)
								position++;
				}



		}
		
}
