// Stand-in for the car controller package's controller (not its code): only the members that the
// gameplay scripts use.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float steerInput, brakeInput;
	public float steerAngle = 40;
	public Rigidbody rigid;
	public WheelCollider FrontRightWheelCollider;

	void Awake()
	{
		rigid = GetComponent<Rigidbody>();
	}

	/// <summary>Turns the wheel by steerInput of the full steer angle.</summary>
	public void ApplySteering(WheelCollider wheel)
	{
		wheel.steerAngle = steerInput * steerAngle;
	}
}
