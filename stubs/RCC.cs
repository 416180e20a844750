// Stand-in for the car-controller package that the RCC scripts come from: its components, with
// the fields that the scripts set and nothing else. The cars do not drive.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float height;
    public float distance;
}

public class RCCCarCameraConfig : MonoBehaviour { }

public class RCCUIDashboardButton : MonoBehaviour
{
    public static int startTruck;
}
