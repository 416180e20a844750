/*
 * Freezes the truck just after the scene starts. Once a collider tagged Car enters this trigger,
 * it hands driving and camera control to the truck and shuts off the white car's controls.
 */
using UnityEngine;
using System.Collections;

public class OtherCarController : MonoBehaviour {
	public GameObject Truck;
	public Rigidbody rb;
	public GameObject TruckCam;

	public GameObject WhiteCar;
	public GameObject WhiteCarCam;


	public GameObject Carlock;
	public GameObject CarSlider;
	void Start () {
		Time.timeScale = 1f;
		Carlock.SetActive (false);
		StartCoroutine (stopController ());

	}
	
	void Update () {
	
	}

	/// <summary>
	/// After the first yield, every Start in the scene has run; making the body kinematic then
	/// keeps physics from moving the truck.
	/// </summary>
	IEnumerator stopController()
	{
		yield return new WaitForSeconds (0.1f);
		rb.isKinematic = true;
		Truck.GetComponent < RCCCarControllerV2 >().enabled = false;
		Truck.GetComponent < RCCCarCameraConfig >().enabled = false;
		TruckCam.SetActive (false);
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, which allows the one-second wait.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
			yield return new WaitForSeconds (1f);
			RCCUIDashboardButton.startTruck = 1;
			Truck.GetComponent < RCCCarControllerV2 >().enabled = true;
			Truck.GetComponent < RCCCarCameraConfig >().enabled = true;
			TruckCam.SetActive (true);
			rb.isKinematic = false;

			Carlock.SetActive (true);
			CarSlider.SetActive (false);
			WhiteCar.GetComponent < RCCCarControllerV2 >().enabled = false;
			WhiteCar.GetComponent < RCCCarCameraConfig >().enabled = false;
			WhiteCarCam.SetActive (false);
		}
	}

}
