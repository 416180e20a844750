using UnityEngine;

public class FixCameraPositin : MonoBehaviour {

	public RCCCarCamera MainCam;
	public RCCCarControllerV2 Truck;

	public static int StopCalling = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Forces the truck camera settings for 200 frames after StopCalling is reset. It is
		// static, so it is shared across scenes.
		if (StopCalling < 200) 
		{
			
			MainCam.playerCar = Truck.transform;
			MainCam.height = 8.0f;
			MainCam.distance = 35f;
			FixTruckCam ();



			StopCalling++;
		}
	}

	public static void FixTruckCam(){}

}
