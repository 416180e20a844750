/*
 * When an object tagged "Truck" enters the trigger, this waits half a second and then hands
 * control from the truck to the white car. It switches off the truck's controller, its camera
 * config and its camera, swaps Carlock for CarSlider, and switches on the white car's matching
 * pieces. Finally it deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarControllerActive : MonoBehaviour {

	public GameObject Truck;
	public GameObject TruckCam;
	public GameObject WhiteCar;
	public GameObject WhiteCarCam;
	public GameObject Carlock;
	public GameObject CarSlider;

	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Truck") {
			// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so this delay happens
			// without blocking the frame.
			yield return new WaitForSeconds (0.50f); 
			RCCUIDashboardButton.startTruck = 1;

			Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
			Truck.GetComponent<RCCCarCameraConfig> ().enabled = false;
			TruckCam.SetActive (false);

			Carlock.SetActive (false);
			CarSlider.SetActive (true);

			WhiteCar.GetComponent<RCCCarControllerV2> ().enabled = true;
			WhiteCar.GetComponent<RCCCarCameraConfig> ().enabled = true;
			WhiteCarCam.SetActive (true);
			this.gameObject.SetActive(false);


		}
	}
}
