/*
 * Checks the race camera through typed commands: the chase view behind and above the bike, a field
 * of view that widens with speed, a turn to face the bike when reversing, and the C key stepping
 * through the two fixed views and back to the chase.
 */
using System;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	static Transform View => GameObject.Find ("Main Camera").transform;

	[Fact]
	public void Chase_view_follows_from_behind_and_above_widens_with_speed_and_turns_round_in_reverse ()
	{
		Race ();
		Assert.Equal (60f, Find<Camera> ("Main Camera").fieldOfView);
		Run ("hold 1174 600", "wait 3");
		Vector3 bike = Bike.transform.position;
		Assert.True (View.position.z < bike.z - 4f && View.position.y > bike.y + 5f);
		// The field of view should be 60 plus speed / 20, so speed 80 would give 64, compared to 3
		// decimal places.
		Assert.Equal (Bike.speed / 20f + 60f, Find<Camera> ("Main Camera").fieldOfView, 3);
		Race ();
		Run ("hold 997 650", "wait 3");
		Assert.True (Bike.currentGear == 0 && Bike.speed > 2f);
		Assert.True (Math.Abs (View.eulerAngles.y - 180f) < 1f && View.position.z > Bike.transform.position.z + 4f);
	}

	[Fact]
	public void C_cycles_through_the_fixed_views_and_back_to_the_chase ()
	{
		Race ();
		Run ("key C");
		Assert.Equal (GameObject.Find ("Start View").transform.position.ToString (), View.position.ToString ());
		Run ("key C");
		Assert.Equal (GameObject.Find ("Finish View").transform.position.ToString (), View.position.ToString ());
		Run ("key C", "wait 0.1");
		Assert.Equal (0, MotorCamera.Switch);
		Assert.True (View.position.z < Bike.transform.position.z);
	}
}
