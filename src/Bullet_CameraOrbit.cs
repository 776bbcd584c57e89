/*
 * Holds the camera at a fixed orbit point around a target. Start copies the camera's starting
 * rotation into the orbit angles, and each LateUpdate turns the camera by those angles and places
 * it distance units behind the target along that rotation.
 */
using UnityEngine;

public class Bullet_CameraOrbit : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	private float x = 0.0f;
	private float y = 0.0f;
	
	
	// Use this for initialization
	void Start () 
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
	
	void LateUpdate () 
	{
		
		if (target) 
		{
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	static float ClampAngle (float angle, float min, float max) 
	{
		// A single turn is removed when the angle passes ±360 before clamping to the limits; for
		// example, y = 370 becomes 10, which lies inside [-20, 80] and is kept.
		if (angle < -360) angle += 360;
		if (angle > 360) angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
}
