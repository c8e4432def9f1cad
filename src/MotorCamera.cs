/*
 * Follows a MotorControl target with a smoothed chase camera, or snaps to fixed views. The C key
 * cycles the static Switch, so its value is shared by every instance.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour {
	
	public Transform target;
	public Transform player;
	public Transform[] cameraSwitchView;
	public GUISkin GUISkin;
	
	float yVelocity;
	float xVelocity;
	
	
	public float smooth = 0.3f;
	public float distance =5f;
	public float haight = 5f;
	public float Angle =20f;
	public LayerMask lineOfSightMask = 0;

	public static int Switch;
	float backAngle;
	void  Update (){
		MotorControl motor = target.GetComponent<MotorControl>();
		// The field of view widens with speed and is clamped to the range 60 to 75. A speed of 200
		// gives 70, and 400 gives 80, which is capped at 75.
		camera.fieldOfView = Mathf.Clamp( (motor.speed/20)+60, 60, 75);
		
		if(Input.GetKeyDown(KeyCode.C)){
			
			Switch++;
			// Switch runs from 0 to cameraSwitchView.Length. Zero selects the chase view, and each
			// higher value n uses element n-1.
			if(Switch> cameraSwitchView.Length){
				Switch = 0;	
			}
		}
		
		if(Switch==0){
			// In gear 0 and moving faster than 2, the camera yaw turns 180 degrees so it views the
			// bike from the opposite side.
			if(motor.currentGear==0&&motor.speed>2)
			backAngle = 180;
			else
			backAngle = 0;
			
			
			float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y,target.eulerAngles.y+backAngle,ref yVelocity,smooth);
			float  ang = Mathf.SmoothDampAngle(transform.eulerAngles.x,target.eulerAngles.x+Angle ,ref  xVelocity,smooth);
			
			Vector3 position = target.position;
			position += Quaternion.Euler( Angle, angle, 0) * new Vector3 (0, 0, (-distance));
			
			
			transform.eulerAngles = new Vector3(Angle,angle,0);
			
			Vector3 desiredPosition = transform.rotation * -Vector3.forward;
			// The ray starts at the target raised by haight and is cast backward up to distance. A
			// hit pulls the camera in to the hit point.
			float adjustedDistance = AdjustLineOfSight(target.position + new Vector3(0, haight, 0), desiredPosition);
	
			transform.position = target.position + new Vector3(0, haight, 0) + desiredPosition * adjustedDistance;
		}
		else{
			transform.position = cameraSwitchView[(Switch -1)].position;
			transform.rotation = Quaternion.Lerp(transform.rotation,cameraSwitchView[(Switch -1)].rotation,Time.deltaTime*10);
		}
	}
	
	float  AdjustLineOfSight ( Vector3 target ,   Vector3 direction   ){

    		RaycastHit hit; 
			if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value)) 
				return hit.distance; 
			// Otherwise, we'll use the max distance
			return distance;
	}
	
	
	
}
