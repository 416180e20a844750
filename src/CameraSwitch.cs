/*
 * Sets up a level and hands driving control to one vehicle at a time. Start restores normal time,
 * hides the modal, slider, locker, parker and completer objects, then for stages 9 to 14 (read
 * from StageComplete.CheckStage) places the truck and cars and picks which ones are active. Update
 * works in a single pass gated by StopCalling. That pass enables the controller and dynamic
 * physics of the one vehicle chosen by CameraSwitchCounter, makes every other vehicle kinematic,
 * and retargets and reframes the camera. It then applies the truck-stop flag from TruckCollider
 * and per-stage overrides driven by CarControll.CarCounter. CameraSwitchCounter and StopCalling
 * are static, so any script can change them and their values persist across scene loads.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
	/// <summary>
	/// Selects the driven vehicle in Update: 1 truck, 2 red, 3 black, 4 orange, 5 purple, 6 blue, 7
	/// yellow. Any other value runs only the close-camera branch and no vehicle block. Being
	/// static, it keeps its value across scene loads unless Start resets it for stages 9 to 14.
	/// </summary>
	public static int CameraSwitchCounter = 1;

	/// <summary>
	/// Its playerCar target and its height and distance framing are rewritten on each Update pass.
	/// </summary>
	public RCCCarCamera MainCam;
	/// <summary>
	/// Driving controllers; each vehicle block in Update enables exactly one of these seven and
	/// disables the other six.
	/// </summary>
	public RCCCarControllerV2 Truck;
	public RCCCarControllerV2 RedCar;
	public RCCCarControllerV2 BlackCar;
	public RCCCarControllerV2 OringeCar;
	public RCCCarControllerV2 PurpleCar;
	public RCCCarControllerV2 BlueCar;
	public RCCCarControllerV2 YellowCar;

	/// <summary>
	/// Scene objects that each stage shows, hides and places. A vehicle block activates the
	/// matching object when that vehicle is driven.
	/// </summary>
	public GameObject RTruck;
	public GameObject RRedCar;
	public GameObject RBlackCar;
	public GameObject ROringeCar;
	public GameObject RPurpleCar;
	public GameObject RBlueCar;
	public GameObject RYellowCar;


	/// <summary>
	/// Switched between kinematic and dynamic so that, inside any vehicle block, only the driven
	/// vehicle is simulated and the rest are held in place.
	/// </summary>
	public Rigidbody Truckrb;
	public Rigidbody RedCarrb;
	public Rigidbody BlackCarrb;
	public Rigidbody OringeCarrb;
	public Rigidbody PurpleCarrb;
	public Rigidbody BlueCarrb;
	public Rigidbody YellowCarrb;
	public GameObject TruckLocker;
	public GameObject Slider;
	public GameObject BigSlider;


	/// <summary>
	/// Their positions are the targets the four cars snap to on a truck stop and in stage 13. A
	/// car's marker is hidden while that car is driven.
	/// </summary>
	public GameObject BlueModal;
	public GameObject YellowModal;
	public GameObject BlackModal;
	public GameObject OringeModal;
    public GameObject CarParker;
    public GameObject Completer;
	/// <summary>
	/// Gates Update: 0 lets the next Update run its whole body once, and that pass then sets 1.
	/// Start writes 0 only in stages 9 to 14; in any other stage the earlier static value stands.
	/// </summary>
	public static int StopCalling;
	void Start()
	{

        // Sets normal time so that physics and Update proceed at full speed even if time was left
        // scaled.
        Time.timeScale = 1.0f;
        Completer.SetActive(false);
        CarParker.SetActive(false);
        #region ModalCodes

        BlueModal.SetActive (false);
		YellowModal.SetActive (false);
		BlackModal.SetActive (false);
		OringeModal.SetActive (false);

		#endregion

		TruckLocker.SetActive (false);
		Slider.SetActive (false);
		BigSlider.SetActive (false);



		// In stage 9 the truck is driven. This branch moves the OringeCar controller's transform,
		// not ROringeCar.
		if (StageComplete.CheckStage == 9) {
			CameraSwitchCounter = 1;
			Truck.transform.eulerAngles = new Vector3 (0,-90,0);
			Truck.transform.position = new Vector3 (57.1f, 0.52f, -495.2f);
			OringeCar.transform.eulerAngles = new Vector3 (0,0,0);
			OringeCar.transform.position = new Vector3 (-223.0f, -1.5f, -500);
			CameraSwitchCounter = 1;

			StopCalling = 0;

		}
		else if (StageComplete.CheckStage == 10) {
			CameraSwitchCounter = 1;
				Truck.transform.eulerAngles = new Vector3 (0,180,0);
				Truck.transform.position = new Vector3 (205.0f, 0.52f, 472);
				RPurpleCar.transform.position = new Vector3 (-16, -1.49f, 340);
				RRedCar.transform.position = new Vector3 (-16, -1.49f, 348);
				RYellowCar.transform.position = new Vector3 (4, -1.49f, 348);
				RBlueCar.transform.position = new Vector3 (4, -1.49f, 340);
				ROringeCar.SetActive (false);
				RBlueCar.SetActive (true);
				RBlackCar.SetActive (false);
				RRedCar.SetActive (true);
				RYellowCar.SetActive (true);
				RPurpleCar.SetActive (true);
				CameraSwitchCounter = 1;

			StopCalling = 0;

		} 
		else if (StageComplete.CheckStage == 11) {
			CameraSwitchCounter = 1;
			Truck.transform.eulerAngles = new Vector3 (0,180,0);
			Truck.transform.position = new Vector3 (-209.0f, 0.52f, -3);
			RPurpleCar.transform.position = new Vector3 (-16, -1.49f, 340);
			RRedCar.transform.position = new Vector3 (-16, -1.49f, 348);
			RYellowCar.transform.position = new Vector3 (4, -1.49f, 348);
			RBlueCar.transform.position = new Vector3 (4, -1.49f, 340);
			ROringeCar.SetActive (true);
			RBlueCar.SetActive (true);
			RBlackCar.SetActive (true);
			RRedCar.SetActive (false);
			RYellowCar.SetActive (true);
			RPurpleCar.SetActive (false);
			BlackModal.SetActive (true);
			BlueModal.SetActive (true);
			YellowModal.SetActive (true);
			OringeModal.SetActive (true);

			StopCalling = 0;
		}
		else if (StageComplete.CheckStage == 12) {
			CameraSwitchCounter = 1;
			Truck.transform.eulerAngles = new Vector3 (0,180,0);
			Truck.transform.position = new Vector3 (-206f, 0.52f, -320);
				RYellowCar.transform.position = new Vector3 (-311f, 2.45f, -999f);
				RYellowCar.transform.eulerAngles = new Vector3 (0, 45, 0);
				RBlueCar.transform.position = new Vector3 (-308, 2.45f, -1003);
				RBlueCar.transform.eulerAngles = new Vector3 (0, 45, 0);
				ROringeCar.SetActive (false);
				RBlueCar.SetActive (true);
				RBlackCar.SetActive (false);
				RRedCar.SetActive (false);
				RYellowCar.SetActive (true);
				RPurpleCar.SetActive (false);
				BlackModal.SetActive (true);
				BlueModal.SetActive (false);
				YellowModal.SetActive (false);
				OringeModal.SetActive (true);
				StopCalling = 0;

		}
		else if (StageComplete.CheckStage == 13) {
			// Stage 13 starts in the black car (counter 3), so the first Update also hides
			// BlackModal. TruckCollider is primed to show the small slider with no pending truck
			// stop.
			CameraSwitchCounter = 3;
			Truck.transform.eulerAngles = new Vector3 (0,90,0);
			Truck.transform.position = new Vector3 (-270f, 0.52f, 32);
			// Cars go onto their marker positions facing yaw -90. This is the same placement the
			// CheckTruckStop branch in Update performs.
			RBlueCar.transform.position = BlueModal.transform.position;
			RBlackCar.transform.position = BlackModal.transform.position;
			RYellowCar.transform.position = YellowModal.transform.position;
			ROringeCar.transform.position = OringeModal.transform.position;
			RBlueCar.transform.eulerAngles = new Vector3 (0,-90,0);
			RBlackCar.transform.eulerAngles = new Vector3 (0,-90,0);
			RYellowCar.transform.eulerAngles = new Vector3 (0,-90, 0);
			ROringeCar.transform.eulerAngles = new Vector3 (0,-90, 0);
			BlueModal.SetActive (true);
			BlackModal.SetActive (false);
			YellowModal.SetActive (true);
			OringeModal.SetActive (true);
			TruckCollider.CheckSlider = 1;
			TruckCollider.CheckTruckStop = 0;
			RCCUIDashboardButton.startTruck = 1;

			// These activation calls run after the placement and decide visibility: only the black
			// car stays active.
			ROringeCar.SetActive (false);
				RBlueCar.SetActive (false);
				RBlackCar.SetActive (true);
				RRedCar.SetActive (false);
				RYellowCar.SetActive (false);
				RPurpleCar.SetActive (false);


			StopCalling = 0;
		}
		else if (StageComplete.CheckStage == 14) {
			CameraSwitchCounter = 1;
			Truck.transform.eulerAngles = new Vector3 (0,90,0);
			Truck.transform.position = new Vector3 (-300f, 0.52f, 32);
			BlueModal.SetActive (false);
			BlackModal.SetActive (false);
			YellowModal.SetActive (false);
			OringeModal.SetActive (false);
			TruckCollider.CheckSlider = 1;
			TruckCollider.CheckTruckStop = 0;
			RCCUIDashboardButton.startTruck = 1;
				ROringeCar.SetActive (true);
				RBlueCar.SetActive (false);
				RBlackCar.SetActive (false);
				RRedCar.SetActive (false);
				RYellowCar.SetActive (true);
				RPurpleCar.SetActive (false);
			StopCalling = 0;
		}

	}

	void Update()
	{
		// Zero means a pass is pending. The whole body below runs once and closes the gate at the
		// end.
		if (StopCalling == 0) {
			#region CameraSwitchBlock;

			// Truck mode uses far framing (height 8, distance 35) with both sliders hidden. For
			// example, stages 9 to 12 and 14 all start here because Start sets the counter to 1.
			if (CameraSwitchCounter == 1) //For TruckCamera
			{
				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = true;
				MainCam.playerCar = Truck.transform;
				Truckrb.isKinematic = false;
				MainCam.height = 8.0f;
				MainCam.distance = 35.0f;
				Slider.SetActive (false);
				BigSlider.SetActive (false);


				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;

				RedCarrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = true;
			} 
			else
			{
				// Any counter other than 1 uses close framing (height 3, distance 8) and shows the
				// slider chosen by TruckCollider.CheckSlider: 1 small, 2 big, 0 none. Any other
				// value leaves both sliders as they were.
				MainCam.height = 3.0f;
				MainCam.distance = 8.0f;


				if (TruckCollider.CheckSlider == 1) {
					Slider.SetActive (true);
					BigSlider.SetActive (false);
				} 
				if (TruckCollider.CheckSlider == 2) {
					BigSlider.SetActive (true);
					Slider.SetActive (false);
				} 
				if (TruckCollider.CheckSlider == 0) {
					Slider.SetActive (false);
					BigSlider.SetActive (false);
				}
			}



			// Blocks 2 to 7 each enable one car controller, make only that car's body dynamic and
			// point the camera at it. Black, orange, blue and yellow also hide their own marker.
			if (CameraSwitchCounter == 2) //For RedCarCamera
			{
				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = true;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;

				RedCarrb.isKinematic = false;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = true;
				RRedCar.SetActive (true);
				MainCam.playerCar = RedCar.transform;
			}
			// The black car's marker is hidden here. For stage 13 that repeats what Start already
			// set.
			if (CameraSwitchCounter == 3) //For BlackCarCamera
			{
				this.BlackCar.GetComponent<RCCCarControllerV2> ().enabled = true;
				MainCam.playerCar = BlackCar.transform;
				RBlackCar.SetActive (true);
				BlackModal.SetActive (false);

				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;

				RedCarrb.isKinematic = true;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = false;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = true;
			}
			// This block writes Truckrb.isKinematic twice; both writes set the same value.
			if (CameraSwitchCounter == 4) //For OringeCarCamera
			{
				Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				Truckrb.isKinematic = true;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				this.OringeCar.GetComponent<RCCCarControllerV2> ().enabled = true;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;

				MainCam.playerCar = OringeCar.transform;
				ROringeCar.SetActive (true);
 				OringeModal.SetActive (false);
				RedCarrb.isKinematic = true;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = false;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = true;
			}

			if (CameraSwitchCounter == 5) //For PurpleCarCamera
			{
				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				this.PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = true;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				MainCam.playerCar = PurpleCar.transform;
				RPurpleCar.SetActive (true);

				RedCarrb.isKinematic = true;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = false;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = true;
			}

			// Besides switching control, this block sets RCCUIDashboardButton.startTruck to 1, as
			// the yellow block does.
			if (CameraSwitchCounter == 6) //For BlueCarCamera
			{
				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				this.BlueCar.GetComponent<RCCCarControllerV2> ().enabled = true;
				YellowCar.GetComponent<RCCCarControllerV2> ().enabled = false;

				MainCam.playerCar = BlueCar.transform;
				RBlueCar.SetActive (true);
				BlueModal.SetActive (false);

				RedCarrb.isKinematic = true;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = false;
				YellowCarrb.isKinematic = true;
				RCCUIDashboardButton.startTruck = 1;
			}

			if (CameraSwitchCounter == 7) //For YellowCarCamera
			{
				this.Truck.GetComponent<RCCCarControllerV2> ().enabled = false;
				RedCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlackCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				OringeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				PurpleCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				BlueCar.GetComponent<RCCCarControllerV2> ().enabled = false;
				this.YellowCar.GetComponent<RCCCarControllerV2> ().enabled = true;

				MainCam.playerCar = YellowCar.transform;
				RYellowCar.SetActive (true);
				YellowModal.SetActive (false);

				RedCarrb.isKinematic = true;
				Truckrb.isKinematic = true;
				BlackCarrb.isKinematic = true;
				OringeCarrb.isKinematic = true;
				PurpleCarrb.isKinematic = true;
				BlueCarrb.isKinematic = true;
				YellowCarrb.isKinematic = false;
				RCCUIDashboardButton.startTruck = 1;
			}

			#endregion

			// One-shot truck stop: it moves the four cars onto their markers at yaw -90, hides
			// every marker and clears the flag so it is not repeated. It runs after the vehicle
			// blocks, so its marker visibility overrides theirs in the same pass.
			if (TruckCollider.CheckTruckStop == 1) {
				RBlueCar.transform.position = BlueModal.transform.position;
				RBlackCar.transform.position = BlackModal.transform.position;
				RYellowCar.transform.position = YellowModal.transform.position;
				ROringeCar.transform.position = OringeModal.transform.position;
				RBlueCar.transform.eulerAngles = new Vector3 (0,-90,0);
				RBlackCar.transform.eulerAngles = new Vector3 (0,-90,0);
				RYellowCar.transform.eulerAngles = new Vector3 (0,-90, 0);
				ROringeCar.transform.eulerAngles = new Vector3 (0,-90, 0);
				BlueModal.SetActive (false);
				BlackModal.SetActive (false);
				YellowModal.SetActive (false);
				OringeModal.SetActive (false);
				TruckCollider.CheckTruckStop = 0;
				RCCUIDashboardButton.startTruck = 1;
			}

		


			// Logs the current stage number once per pass.
			print (" Sam Lorin : "+ StageComplete.CheckStage);
			// Stage 12 with CarCounter 2 swaps the yellow and blue cars for their markers. It
			// comes after the vehicle blocks, so it wins even if block 6 or 7 just activated one
			// of those cars.
			if(StageComplete.CheckStage == 12 && CarControll.CarCounter == 2){
				RYellowCar.SetActive (false);
				RBlueCar.SetActive (false);
				YellowModal.SetActive (true);
				BlueModal.SetActive (true);

			}



			// Stage 9 advances visibility by CarCounter, and later writes win. For example,
			// CarCounter 2 hides RBlackCar and shows the orange and black markers, undoing what
			// block 3 set earlier in this pass. With CarCounter 1, both checks for 1 apply,
			// leaving the orange, red, yellow and purple cars hidden and the orange marker shown.
			if (StageComplete.CheckStage == 9) {
				
				if (CarControll.CarCounter == 0) {
					ROringeCar.SetActive (true);
					RRedCar.SetActive (false);
					RYellowCar.SetActive (false);
					RPurpleCar.SetActive (false);
				}
				if (CarControll.CarCounter == 1) {
					ROringeCar.SetActive (false);
					RRedCar.SetActive (false);
					RYellowCar.SetActive (false);
					RPurpleCar.SetActive (false);
				}
				if (CarControll.CarCounter == 1) {
					ROringeCar.SetActive (false);
					OringeModal.SetActive (true);
				}
				if (CarControll.CarCounter == 2) {
					RBlackCar.SetActive (false);
					OringeModal.SetActive (true);
					BlackModal.SetActive (true);
				}
				if (CarControll.CarCounter == 3) {
					OringeModal.SetActive (true);
					BlackModal.SetActive (true);
					RBlueCar.SetActive (false);
					BlueModal.SetActive (true);
				}
				
			}
			// Closes the gate. Nothing above runs again until StopCalling is set back to 0, so
			// changing CameraSwitchCounter or the TruckCollider flags alone has no effect before
			// then.
			StopCalling = 1;
		}

	}

}
