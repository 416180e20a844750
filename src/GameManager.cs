/*
 * Handles the pause, resume, restart and main-menu buttons. It shows the EngineInfo panel once per
 * run, and every frame it picks which of four CarParker objects are visible from
 * StageComplete.CheckStage and CheckCarParking. Restart resets shared static progress in
 * StageComplete, CarControll and CameraSwitch, then loads scene 2 for stages below 9 or scene 3
 * for stage 9 and above. Pause freezes time and shows AdsScript ads and banners. Resume and
 * MainMenu remove the banners and set timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

	public GameObject PauseMenu;
	public GameObject StageCompleteMenu;
	public GameObject RccCanvas;
	public GameObject RccLeft;
	public GameObject RccRight;

	public GameObject CarParker1;
	public GameObject CarParker2;
	public GameObject CarParker3;
	public GameObject CarParker4;
	/// <summary>
	/// Static, so the info panel appears only on the first Start in each run of the app.
	/// </summary>
	public static int ShowEngineInfo = 0;
	public GameObject EngineInfo;
	public static int ShowBigSlider;
	void Start()
	{
		if (ShowEngineInfo == 0)
		{
			EngineInfo.SetActive (true);
			// Time stays frozen until Resume hides EngineInfo and sets timeScale to 1.
			Time.timeScale = 0f;
			ShowEngineInfo = 1;
		}
		// Turning the canvas off and on in the same frame makes its components receive OnDisable
		// and then OnEnable.
		RccCanvas.SetActive(false);
		RccCanvas.SetActive(true);
	}
	void Update()
	{
		// These blocks run every frame, so they overwrite any other script's changes to the
		// parkers. They are not exclusive. For example, with CheckStage 9 and CheckCarParking 3,
		// the first block hides all four and the later block shows parker 3 in the same frame.
		// With CheckCarParking 2 in stage 6, no block matches and the parkers keep their state.
		if (StageComplete.CheckStage != 6) {
			CarParker1.SetActive (false);
			CarParker2.SetActive (false);
			CarParker3.SetActive (false);
			CarParker4.SetActive (false);
		}

		if (StageComplete.CheckCarParking == 0 && StageComplete.CheckStage == 6) {
			CarParker1.SetActive (true);
			CarParker2.SetActive (false);
			CarParker3.SetActive (false);
			CarParker4.SetActive (false);
			// ShowBigSlider is 0 for the first parker and 1 for parking values 3, 4 and 5. Value 1
			// leaves it unchanged.
			ShowBigSlider = 0;
		}
		if (StageComplete.CheckCarParking == 1) {
			CarParker1.SetActive (false);
			CarParker2.SetActive (true);
			CarParker3.SetActive (false);
			CarParker4.SetActive (false);
		}
		if (StageComplete.CheckCarParking == 3) {
			CarParker1.SetActive (false);
			CarParker2.SetActive (false);
			CarParker3.SetActive (true);
			CarParker4.SetActive (false);
			ShowBigSlider = 1;
		}
		if (StageComplete.CheckCarParking == 4 || StageComplete.CheckCarParking == 5) {
			CarParker1.SetActive (false);
			CarParker2.SetActive (false);
			CarParker3.SetActive (false);
			CarParker4.SetActive (true);
			ShowBigSlider = 1;
		}
	}
	public void Restart()
	{
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.RemoveBottomLeftBanner ();

		// Stage 1 and stage 8 reset CheckParker to 0, stage 4 sets it to 1, and other stages below
		// 9 leave it as it is.
		if (StageComplete.CheckStage < 9) {
			StageComplete.CheckCarParking = 0;
			if (StageComplete.CheckStage == 1 || StageComplete.CheckStage == 8)
			{
				StageComplete.CheckParker = 0;
			}
			if (StageComplete.CheckStage == 4)
			{
				StageComplete.CheckParker = 1;
			}
			Application.LoadLevel(2);
		} 
		else if (StageComplete.CheckStage >= 9) {
			// Each branch reassigns the stage it tested, so exactly one branch matches and the
			// reload keeps the same stage.
			if (StageComplete.CheckStage == 9)
			{
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				CarControll.CarCounter = 0;
				StageComplete.CheckStage = 9;
			}
			if (StageComplete.CheckStage == 10)
			{
				CarControll.CarCounter = 0;
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				StageComplete.CheckStage = 10;
			}
			if (StageComplete.CheckStage == 11)
			{
				CarControll.CarCounter = 0;
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				StageComplete.CheckStage = 11;
			}
			if (StageComplete.CheckStage == 12)
			{
				CarControll.CarCounter = 0;
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				StageComplete.CheckStage = 12;
			}
			if (StageComplete.CheckStage == 13)
			{
				CarControll.CarCounter = 0;
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				StageComplete.CheckStage = 13;
			}
			if (StageComplete.CheckStage == 14)
			{
				CarControll.CarCounter = 0;
				CameraSwitch.CameraSwitchCounter = 1;
				CameraSwitch.StopCalling = 0;
				StageComplete.CheckStage = 14;
			}
			Application.LoadLevel(3);

		}
		RccLeft.SetActive (true);
		RccRight.SetActive (true);
	}
	public void Puase()
	{
		AdsScript.ShowAdOnLevelCompleteOrPause ();
		AdsScript.ShowTopCenterBanner ();
		AdsScript.ShowBottomLeftBanner ();
		PauseMenu.SetActive (true);

		RccLeft.SetActive (false);
		RccRight.SetActive (false);
		Time.timeScale = 0f;
	}
	public void Resume()
	{
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.RemoveBottomLeftBanner ();

		PauseMenu.SetActive (false);
		EngineInfo.SetActive (false);
		Time.timeScale = 1f;

		RccLeft.SetActive (true);
		RccRight.SetActive (true);

	}
	public void MainMenu()
	{
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.RemoveBottomLeftBanner ();


		// timeScale is global and persists across scene loads, so it is restored here before the
		// menu loads. Otherwise a menu opened from pause would start frozen.
		StageComplete.CheckCarParking = 0;
		Time.timeScale = 1f;

		Application.LoadLevel (0);

		RccLeft.SetActive (true);
		RccRight.SetActive (true);
	}


	public void ShowChartBoost()
	{
		AdsScript.ShowChartBoost ();
	}	
}
