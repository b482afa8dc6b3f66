/*
 * Moves the player body by tilt or touch, chosen by the saved "Control Scheme" (1 is tilt, 0 is
 * touch). Tilt readings pass through a calibration matrix captured from the device's pose, which
 * the pause menu also refreshes on resume. While time runs, each physics step adds velocity
 * changes and pushes the body back near ±9.5. Position on x and z is hard-clamped to ±10 even
 * while paused.
 */
using UnityEngine;

[System.Serializable]
public class movement_player01 : MonoBehaviour
{
	int gyroSpeed = 100;
	float deadZoneMin = 0.2f;
	int touchSpeed = 100;
	int screen_x;
	int screen_y;
	Vector2 screen_zero;
	
	int controlType;
	
	int leftBoundary = -10;
	int rightBoundary = 10;
	int topBoundary = 10;
	int bottomBoundary = -10;
	
	[System.NonSerialized]
	public static Matrix4x4 calibrationMatrix; 
	
	public virtual void  Start (){
		controlType = PlayerPrefs.GetInt("Control Scheme");
		// check which input methodology is used for this level
		if(controlType == 1) CalibrateGyro();
		if(controlType == 0) CalibrateTouch();
	}

	public static void  CalibrateGyro (){
		Vector3 accelationSnap = Input.acceleration; 
		// The inverse of the rotation from (0,0,-1) to the captured reading maps that pose back to
		// (0,0,-1), so later readings are relative to it. A device lying flat and face up reads
		// about (0,0,-1) and gives the identity.
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0, 0, -1), accelationSnap); 
		calibrationMatrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1)).inverse;
	}
 
	public virtual Vector3 FixAcceleration ( Vector3 accelerator  ){ 
		return calibrationMatrix.MultiplyVector(accelerator);
	}
	
	public virtual void  CalibrateTouch (){
		screen_x = Screen.width / 2;
		screen_y = Screen.height / 2;
		screen_zero = new Vector2(screen_x, screen_y);
	}

	public virtual void  FixedUpdate (){
		
		if(Time.timeScale > 0){
			//gyro movement system
			if(controlType == 1){
				Vector3 dir_acc = Input.acceleration;
          		Vector3 fixed_acc = FixAcceleration(dir_acc);
          		// Each axis is clamped to ±0.5 and doubled into the range -1 to 1. The dead zone
          		// is 0.2 on either axis, and once either axis passes it, both apply. Lerp(0, v,
          		// 0.8) is 0.8v, so y = 0.3 becomes 0.6, then -0.48 × 100 = -48 along world x.
          		Vector3 fixed_accNormalized = new Vector3(Mathf.Clamp(fixed_acc.x, -0.5f, 0.5f) * 2,Mathf.Clamp(fixed_acc.y, -0.5f, 0.5f) * 2, 0);
          		//gyro speed controls
          		if(fixed_acc.y < -deadZoneMin || fixed_acc.y > deadZoneMin || fixed_acc.x < -deadZoneMin || !(fixed_acc.x <= deadZoneMin)) rigidbody.AddForce(new Vector3(Mathf.Lerp(0, -fixed_accNormalized.y, 0.8f), 0, Mathf.Lerp(0, fixed_accNormalized.x, 0.8f)) * gyroSpeed, ForceMode.VelocityChange);
			}
			
			//touch movement system
			if(controlType == 0){
				if(Input.touchCount > 0){
					// Only direction from the screen centre matters. The vector is normalized, so
					// any touch adds the same 100 speed, and a touch exactly at the centre adds
					// none.
					Vector2 dir_touch = Input.GetTouch(0).position - screen_zero;
	  				dir_touch.Normalize();
	  				rigidbody.AddForce(new Vector3(dir_touch.x, 0, dir_touch.y) * touchSpeed , ForceMode.VelocityChange);
				}
			}
			
			// Soft walls: past ±9.5 on x or z, a velocity change of 150 pushes the body back
			// toward the middle.
			if(!(transform.position.x >= - 9.5F)) rigidbody.AddForce(new Vector3(1, 0, 0) * 150 , ForceMode.VelocityChange);
			if(!(transform.position.x <= 9.5F)) rigidbody.AddForce(new Vector3(-1, 0, 0) * 150 , ForceMode.VelocityChange);
			if(!(transform.position.z >= -9.5F)) rigidbody.AddForce(new Vector3(0, 0, 1) * 150 , ForceMode.VelocityChange);
			if(!(transform.position.z <= 9.5F)) rigidbody.AddForce(new Vector3(0, 0, -1) * 150 , ForceMode.VelocityChange);
		}
		
		// send player back to the edge if he escapes on any of the sides
		if(transform.position.x < leftBoundary){
			// These hard limits run even while paused, snapping position to the ±10 boundary
			// fields.
			Vector3 temp = transform.position;
			temp.x = leftBoundary;
			transform.position = temp;
		}
		if(transform.position.x > rightBoundary){
			Vector3 temp = transform.position;
			temp.x = rightBoundary;
			transform.position = temp;
		}
		if(transform.position.z < bottomBoundary){
			Vector3 temp = transform.position;
			temp.z = bottomBoundary;
			transform.position = temp;
		}
		if(transform.position.z > topBoundary){
			Vector3 temp = transform.position;
			temp.z = topBoundary;
			transform.position = temp;
		}
	}
}
