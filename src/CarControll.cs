/*
 * Counts vehicles with any of six car tags that enter this object's trigger and, depending on the
 * stage number in StageComplete.CheckStage, advances a fixed per-stage sequence: it hides the
 * CarParker that was just reached, shows the next one, and writes static fields of CameraSwitch
 * and TruckCollider. Start first moves some parkers into stage-specific poses for stages 11 and
 * 13. CarCounter is static, so it keeps counting across scene loads until GameManager.Restart sets
 * it back to 0. In stages 10, 11, 13 and 14 the fourth car shows MainCanvas and sets
 * Time.timeScale to 0.
 */
using UnityEngine;

public class CarControll : MonoBehaviour {

	public GameObject CarParker1;
	public GameObject CarParker2;
	public GameObject CarParker3;
	public GameObject CarParker4;
	/// <summary>
	/// Static, so every CarControll instance shares one count. The first qualifying entry sees 1,
	/// because the increment runs before the stage checks.
	/// </summary>
	public static int CarCounter = 0;
	public GameObject MainCanvas;
	int ShowParker = 0;
	void Start () {

		// The stage 11 poses are applied once when the scene starts, before any car can enter the
		// trigger.
		if (StageComplete.CheckStage == 11) {
			CarParker1.transform.eulerAngles = new Vector3 (0, -25.470f, 0);
			CarParker1.transform.position = new Vector3 (105.60f, -1.06f, -601.67f);

			CarParker2.transform.eulerAngles = new Vector3 (0, -25.470f, 0);
			CarParker2.transform.position = new Vector3 (140.0f, -1.06f, -605.0f);

			CarParker3.transform.eulerAngles = new Vector3 (0, -52.290f, 0);
			CarParker3.transform.position = new Vector3 (95.0f, 7.50f, -623.50f);
	
			CarParker4.transform.eulerAngles = new Vector3 (0, -25.470f, 0);
			CarParker4.transform.position = new Vector3 (105.0f, 24.440f, -596.50f);



		}


		// Stage 13 uses the same pose for parker 3 that the first car's entry applies again in
		// OnTriggerEnter.
		if (StageComplete.CheckStage == 13) {
			CarParker3.transform.eulerAngles = new Vector3 (0, 210.0f, 0);
			CarParker3.transform.position = new Vector3 (-476.0f, 0.90f, -783.0f);
		}

	}
	void Update () {
	}

	public void OnTriggerEnter(Collider col){
		// An entry with any other tag is ignored and leaves CarCounter unchanged.
		if (col.gameObject.tag == "Car" || col.gameObject.tag == "Car02" || col.gameObject.tag == "Car03" || col.gameObject.tag == "Car04" || col.gameObject.tag == "Car05" || col.gameObject.tag == "Car06")
		{
			CarCounter++;
			//Stage9All
			if (StageComplete.CheckStage == 9) {
				// In stage 9, every qualifying entry hides all four parkers, whatever the count.
				// The activeSelf checks only skip SetActive calls on objects that are already
				// hidden.
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;

				if(CarParker1.activeSelf)
				{
					CarParker1.SetActive (false);
				}
				if(CarParker2.activeSelf)
				{
					CarParker2.SetActive (false);
				}
				if(CarParker3.activeSelf)
				{
					CarParker3.SetActive (false);
				}
				if(CarParker4.activeSelf)
				{
					CarParker4.SetActive (false);
				}
			}
				//Stage10All
			else if (StageComplete.CheckStage == 10) {
				// Stage 10 shows parker 1, then 2, then 4, then 3. A count above 4 matches no case
				// but still sets startTruck and StopCalling below.
				if (CarCounter == 1) {
					CameraSwitch.CameraSwitchCounter = 2;
					TruckCollider.CheckSlider = 1;
					CarParker1.SetActive (false);
					CarParker2.SetActive (true);
				}
				if (CarCounter == 2) {
					CameraSwitch.CameraSwitchCounter = 6;
					TruckCollider.CheckSlider = 2;
					CarParker2.SetActive (false);
					CarParker4.SetActive (true);
				}
				if (CarCounter == 3) {
					CameraSwitch.CameraSwitchCounter = 7;
					TruckCollider.CheckSlider = 2;
					CarParker4.SetActive (false);
					CarParker3.SetActive (true);
				}
				if (CarCounter == 4) {
					if (StageComplete.CheckStage == 10) {
						// Because the else-if chain has already chosen the stage 10 branch,
						// raising CheckStage to 11 here does not run the stage 11 branch during
						// this same call.
						PlayerPrefs.SetInt ("S11", 1);
						StageComplete.CheckStage = 11;
					}
					MainCanvas.SetActive (true);
					// This freezes physics and time-scaled updates until another script sets
					// timeScale back, as GameManager.Resume and MainMenu do.
					Time.timeScale = 0f;
				}
				RCCUIDashboardButton.startTruck = 1;
				CameraSwitch.StopCalling = 0;

			}
				//Stage11All
			else if (StageComplete.CheckStage==11) {
				// Stage 11 uses the same parker order as stage 10 (1, 2, 4, 3) but with different
				// camera and slider values.
				if (CarCounter == 1) {
					CameraSwitch.CameraSwitchCounter = 6;
					TruckCollider.CheckSlider = 2;
					CarParker1.SetActive (false);
					CarParker2.SetActive (true);
				}
				if (CarCounter == 2)
				{
					CameraSwitch.CameraSwitchCounter = 3;
					TruckCollider.CheckSlider = 1;
					CarParker2.SetActive (false);
					CarParker4.SetActive (true);
				}
				if (CarCounter == 3) {
					CameraSwitch.CameraSwitchCounter = 4;
					TruckCollider.CheckSlider = 1;
					CarParker4.SetActive (false);
					CarParker3.SetActive (true);
				}
				if (CarCounter == 4) {
					if (StageComplete.CheckStage==11) {
						PlayerPrefs.SetInt ("S12", 1);
						StageComplete.CheckStage = 12;
					}
					MainCanvas.SetActive (true);
					Time.timeScale = 0f;
				
				}
				CameraSwitch.StopCalling = 0;
			}
				//Stage12All
			else if (StageComplete.CheckStage == 12) {
				// Stage 12 reacts only to two cars. The second entry hides both parkers 3 and 4
				// and shows no completion canvas.
				if (CarCounter == 1) {
					CameraSwitch.CameraSwitchCounter = 7;
					TruckCollider.CheckSlider = 2;
					CarParker4.SetActive (false);
					CarParker3.SetActive (true);
				}
				if (CarCounter == 2) {
					CameraSwitch.CameraSwitchCounter = 1;
					TruckCollider.CheckSlider = 0;
					CarParker3.SetActive (false);
					CarParker4.SetActive (false);
				}
				CameraSwitch.StopCalling = 0;
			}
				//Stage13All
			else if (StageComplete.CheckStage == 13) {
				if (CarCounter == 1) {
					CameraSwitch.CameraSwitchCounter = 4;
					CarParker3.SetActive (true);
					CarParker4.SetActive (false);

					CarParker3.transform.eulerAngles = new Vector3 (0, 210.0f, 0);
					CarParker3.transform.position = new Vector3 (-476.0f, 0.90f, -783.0f);

					CameraSwitch.StopCalling = 0;
				}
				if (CarCounter == 2) {
					CameraSwitch.CameraSwitchCounter = 7;
					CarParker1.SetActive (true);
					CarParker3.SetActive (false);
					TruckCollider.CheckSlider = 2;
					CameraSwitch.StopCalling = 0;
				}
					if (CarCounter == 3) {
					CameraSwitch.CameraSwitchCounter = 6;
					CarParker2.SetActive (true);
					CarParker1.SetActive (false);
					// Parker 1 is moved to its new pose while it is hidden. Entry four then hides
					// it again.
					CarParker1.transform.eulerAngles = new Vector3 (0, -25.470f, 0);
					CarParker1.transform.position = new Vector3 (-330.0f, 2.90f, -970.0f);
					TruckCollider.CheckSlider = 2;
					CameraSwitch.StopCalling = 0;
				}
				if (CarCounter == 4) {
					CarParker1.SetActive (false);
					TruckCollider.CheckSlider = 2;
					CameraSwitch.StopCalling = 0;
					if (StageComplete.CheckStage==13) {
						PlayerPrefs.SetInt ("S14", 1);
						StageComplete.CheckStage = 14;
					}
					MainCanvas.SetActive (true);
					Time.timeScale = 0f;
				}
				RCCUIDashboardButton.startTruck = 1;
			}
				//Stage14All
			else if (StageComplete.CheckStage == 14) {
				// Stage 14 goes 4, 1, 3, 2. On the fourth car it sets CheckStage to 0 and writes
				// no PlayerPrefs key.
				if (CarCounter == 1) {
					CameraSwitch.CameraSwitchCounter = 4;
					TruckCollider.CheckSlider = 1;
					CarParker4.SetActive (false);
					CarParker1.SetActive (true);
					CameraSwitch.StopCalling = 0;
				}
				if (CarCounter == 2) {
					CameraSwitch.CameraSwitchCounter = 5;
					TruckCollider.CheckSlider = 2;
					CarParker1.SetActive (false);
					CarParker3.SetActive (true);
					CameraSwitch.StopCalling = 0;
				}
				if (CarCounter == 3) {
					CameraSwitch.CameraSwitchCounter = 3;
					TruckCollider.CheckSlider = 1;
					CarParker3.SetActive (false);
					CarParker2.SetActive (true);
					CameraSwitch.StopCalling = 0;
				}
				if (CarCounter == 4) {
					CameraSwitch.StopCalling = 0;
					if (StageComplete.CheckStage==14) {
						StageComplete.CheckStage = 0;
					}
					MainCanvas.SetActive (true);
					Time.timeScale = 0f;
				}
			}
		}
	}
}
