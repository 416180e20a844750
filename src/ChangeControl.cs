/*
 * StearingOnOff steps a static mode through three steering schemes and applies the chosen scheme
 * to the truck and the six cars through their RCCCarControllerV2 flags. Each branch sets both
 * useAccelerometerForSteer and steeringWheelControl on every vehicle, so at most one of the two is
 * true at a time. The mode's value picks which scheme the next call applies. Because the mode is
 * static, it survives scene loads. Start is empty, though, so a newly loaded scene's vehicles keep
 * their own settings until the button is pressed again.
 */
using UnityEngine;

public class ChangeControl : MonoBehaviour {

	/// <summary>
	/// Starting at 1 means the first press applies the steering-wheel scheme. Trace: 1 gives the
	/// wheel scheme and sets 2, 2 gives the accelerometer scheme and sets 0, and 0 gives the button
	/// scheme and sets 1. Any other value makes the call do nothing.
	/// </summary>
	public static int ChangeControll=1;
	public GameObject Truck;
	public GameObject RedCar;
	public GameObject BlackCar;
	public GameObject OringeCar;
	public GameObject PurpleCar;
	public GameObject BlueCar;
	public GameObject YellowCar;
	public GameObject Right;
	public GameObject Left;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	public void StearingOnOff(){
		// Button scheme: the Right and Left objects are shown, and both tilt and wheel steering
		// are turned off on every vehicle.
		if (ChangeControll == 0) {
			Right.SetActive (true);
			Left.SetActive (true);
			Truck.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Truck.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			RedCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			RedCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			BlackCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			BlackCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			OringeCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			OringeCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			BlueCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			BlueCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			YellowCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			YellowCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PurpleCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			PurpleCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			ChangeControll = 1;
		} 
		else if (ChangeControll == 1) {
			Right.SetActive (false);
			Left.SetActive (false);
			Truck.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Truck.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			RedCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			RedCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			BlackCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			BlackCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			OringeCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			OringeCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			BlueCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			BlueCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			YellowCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			YellowCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			PurpleCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			PurpleCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			ChangeControll = 2;
		} 
		else if (ChangeControll == 2) {
			Right.SetActive (false);
			Left.SetActive (false);
			Truck.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			Truck.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			RedCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			RedCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			BlackCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			BlackCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			OringeCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			OringeCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			BlueCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			BlueCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			YellowCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			YellowCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PurpleCar.GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			PurpleCar.GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			ChangeControll = 0;
		}

	}


}
