// Stand-ins for the outside vehicle controllers that the scripts message: the car on "MAIN" and the
// aircraft on "AircraftPropeller". They only hold the inputs they are sent; nothing drives or flies.
using UnityEngine;

public class CarController : MonoBehaviour
{
	public bool handBrake, accelerator, steerLeft, steerRight, reverse;
	void HandBrakeDown() { handBrake = true; }
	void HandBrakeUp() { handBrake = false; }
	void AcceleratorUp() { accelerator = false; }
	void SteerLeftDown() { steerLeft = true; }
	void SteerRightUp() { steerRight = false; }
	void ReverseUp() { reverse = false; }
}

public class AircraftController : MonoBehaviour
{
	public float initialAccelValue;
	void SetInitialAccelValue(float value) { initialAccelValue = value; }
}
