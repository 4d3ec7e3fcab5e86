// Stand-in for the car physics package: the cameras and the car controller have no body here (the
// game only enables and disables them); the settings keep the steering choice.
using UnityEngine;

public class RCC_Camera : MonoBehaviour { }

public class RCC_CameraOrbit : MonoBehaviour { }

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
