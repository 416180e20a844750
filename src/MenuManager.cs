/*
 * Drives the start menu. It shows or hides each stage's lock from saved PlayerPrefs flags and
 * switches between the main menu, stage list, loading text and exit panel. Stage buttons check the
 * same flag their lock uses and write static fields on other classes for the next scene to read.
 * They then start a coroutine that drops the top banner, shows an Admob ad and loads a scene two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	public GameObject MainMenu;
	public GameObject Stages;
	public GameObject LoadingText;
	public AudioSource BtnClick;
	/// <summary>
	/// Lock2..Lock15 pair with BLock2..BLock15 by number; stage 1 has no pair because it is always
	/// open.
	/// </summary>
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;
	public GameObject Lock14;
	public GameObject Lock15;
	public GameObject BLock2;
	public GameObject BLock3;
	public GameObject BLock4;
	public GameObject BLock5;
	public GameObject BLock6;
	public GameObject BLock7;
	public GameObject BLock8;
	public GameObject BLock9;
	public GameObject BLock10;
	public GameObject BLock11;
	public GameObject BLock12;
	public GameObject BLock13;
	public GameObject BLock14;
	public GameObject BLock15;
	/// <summary>
	/// Shown by Escape through ShowExitPanel; only Start hides it.
	/// </summary>
	public GameObject ExitPanel;

	void Start()
	{
		AdsScript.ShowTopCenterBanner ();

		ExitPanel.SetActive (false);
		LoadingText.SetActive (false);

		// Stage N unlocks when key S(N-1) holds 1. GetInt returns 0 for a missing key, so on a
		// first run every stage from 2 to 15 shows its Lock object and hides its BLock object.
		// Example: once S1 is saved as 1, Lock2 hides and BLock2 shows.
		if (PlayerPrefs.GetInt ("S1") != 1) {
			Lock2.SetActive (true);
			BLock2.SetActive(false);
		}

		else {
			Lock2.SetActive (false);
			BLock2.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("S2") != 1) {
			Lock3.SetActive (true);
			BLock3.SetActive(false);
		}

		else {
			Lock3.SetActive (false);
			BLock3.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("S3") != 1) {
			Lock4.SetActive (true);
			BLock4.SetActive(false);
		}

		else {
			Lock4.SetActive (false);
			BLock4.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("S4") != 1) {
			Lock5.SetActive (true);
			BLock5.SetActive(false);
		}

		else {
			Lock5.SetActive (false);
			BLock5.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("S5") != 1) {
			Lock6.SetActive (true);
			BLock6.SetActive(false);
		}

		else {
			Lock6.SetActive (false);
			BLock6.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S6") != 1) {
			Lock7.SetActive (true);
			BLock7.SetActive(false);
		}

		else {
			Lock7.SetActive (false);
			BLock7.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S7") != 1) {
			Lock8.SetActive (true);
			BLock8.SetActive(false);
		}

		else {
			Lock8.SetActive (false);
			BLock8.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S8") != 1) {
			Lock9.SetActive (true);
			BLock9.SetActive(false);
		}

		else {
			Lock9.SetActive (false);
			BLock9.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S9") != 1) {
			Lock10.SetActive (true);
			BLock10.SetActive(false);
		}

		else {
			Lock10.SetActive (false);
			BLock10.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S10") != 1) {
			Lock11.SetActive (true);
			BLock11.SetActive(false);
		}

		else {
			Lock11.SetActive (false);
			BLock11.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S11") != 1) {
			Lock12.SetActive (true);
			BLock12.SetActive(false);
		}

		else {
			Lock12.SetActive (false);
			BLock12.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S12") != 1) {
			Lock13.SetActive (true);
			BLock13.SetActive(false);
		}

		else {
			Lock13.SetActive (false);
			BLock13.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("S13") != 1) {
			Lock14.SetActive (true);
			BLock14.SetActive(false);
		}

		else {
			Lock14.SetActive (false);
			BLock14.SetActive(true);
		}
		// The pattern ends with S14 gating stage 15, and each Stage method below reads the same
		// key, so the shown lock and the button's check agree.
		if (PlayerPrefs.GetInt ("S14") != 1) {
			Lock15.SetActive (true);
			BLock15.SetActive(false);
		}

		else {
			Lock15.SetActive (false);
			BLock15.SetActive(true);
		}


		// Start always opens on the main menu with the stage list hidden, whatever state the scene
		// was saved in.
		Stages.SetActive (false);
		MainMenu.SetActive (true);


	}

	void Update() {
		
		// The Android back button arrives as KeyCode.Escape, so it also opens the exit panel.
		if(Input.GetKeyDown(KeyCode.Escape))
		
		{
			ShowExitPanel ();
		}
	}

	public void PlayStageSelect()
	{
		// Removing and then showing the banner again refreshes it each time the visible panel
		// changes.
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.ShowTopCenterBanner ();

		Stages.SetActive (true);
		MainMenu.SetActive (false);

	}

	public void BackToMenu()
	{
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.ShowTopCenterBanner ();

		Stages.SetActive (false);
		MainMenu.SetActive (true);
	}

	/// <summary>
	/// Shows the loading text for one second before the main menu appears; WaitForSeconds counts
	/// scaled time, so it stalls while Time.timeScale is 0.
	/// </summary>
	IEnumerator ShowBack()
	{
		AdsScript.RemoveTopCenterBanner ();
		AdsScript.ShowTopCenterBanner ();

		Stages.SetActive (false);
		LoadingText.SetActive (true);
		yield return new WaitForSeconds (1);
		LoadingText.SetActive (false);
		MainMenu.SetActive (true);
	}
	public void Exit()
	{
		// Application.Quit closes a built player and has no effect in the Unity editor.
		Application.Quit();
	}
	/// <summary>
	/// The banner removal and the ad call come before the first yield, so they run at once inside
	/// StartCoroutine. After two seconds of scaled time, the coroutine starts an asynchronous load
	/// of the scene at build index 2, which stages 1 to 9 use.
	/// </summary>
	public IEnumerator ShowLoadGameAD()
	{
		AdsScript.RemoveTopCenterBanner ();

		AdsScript.ShowAdmob ();
		yield return new WaitForSeconds (2f);
		Application.LoadLevelAsync (2);
	}

	/// <summary>
	/// Same sequence as ShowLoadGameAD, but it loads build index 3; stages 10 to 15 use it.
	/// </summary>
	public IEnumerator ShowLoadGameAD2()
	{
		AdsScript.RemoveTopCenterBanner ();

		AdsScript.ShowAdmob ();

		yield return new WaitForSeconds (2f);
		Application.LoadLevelAsync (3);
	}

	public void Stage1()
	{
		// Static fields keep their values across the scene load, so the loaded scene can read the
		// choice; CheckStage is the stage number minus one.
		StageComplete.CheckStage = 0;
		Stages.SetActive(false);
		LoadingText.SetActive (true);
		BtnClick.Play ();
		StartCoroutine (ShowLoadGameAD ());
	}

	public void Stage2()
	{
		// Stage 2 needs S1 equal to 1, the same rule Start uses for its lock; a locked press only
		// prints to the console.
		if (PlayerPrefs.GetInt ("S1") == 1) {
			StageComplete.CheckParker = 0;
			StageComplete.CheckStage = 1;
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			BtnClick.Play ();
			StartCoroutine (ShowLoadGameAD ());
		} else {
			print ("Please Play Stage 1 Complete . . ");
		}
	}

	public void Stage3()
	{
		if (PlayerPrefs.GetInt ("S2") == 1) {
			StageComplete.CheckStage = 2;
			BtnClick.Play ();
			// Starting the coroutine before hiding the panels changes nothing visible, because the
			// ad calls run immediately and the load waits two seconds.
			StartCoroutine (ShowLoadGameAD ());
			Stages.SetActive (false);
			LoadingText.SetActive (true);
		}
	}

	public void Stage4()
	{
		if (PlayerPrefs.GetInt ("S3") == 1) {
			StageComplete.CheckStage = 3;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());

		} 
	}

	public void Stage5()
	{
		if (PlayerPrefs.GetInt ("S4") == 1) {
			StageComplete.CheckParker = 1;
			StageComplete.CheckStage = 4;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());
		} 
	}

	public void Stage6()
	{
		if (PlayerPrefs.GetInt ("S5") == 1) {
			// Stage 6 writes TruckParker.ShowCars instead of a CheckParker or CheckCarParking
			// flag.
			TruckParker.ShowCars = 1;
			StageComplete.CheckStage = 5;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());

		} 
	}
	public void Stage7()
	{
		if (PlayerPrefs.GetInt ("S6") == 1) {
			StageComplete.CheckCarParking = 0;
			StageComplete.CheckStage = 6;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());

		} 
	}
	public void Stage8()
	{
		if (PlayerPrefs.GetInt ("S7") == 1) {
			StageComplete.CheckCarParking = 1;
			StageComplete.CheckStage = 7;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());
		} 
	}
	public void Stage9()
	{
		if (PlayerPrefs.GetInt ("S8") == 1) {
			StageComplete.CheckParker = 0;
			BtnClick.Play ();
			StageComplete.CheckStage = 8;
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD ());
		} 
	}	

	public void Stage10()
	{
		if (PlayerPrefs.GetInt ("S9") == 1) {
			// Stages 10 to 15 reset CarControll.CarCounter and CameraSwitch.StopCalling to 0
			// before loading, since static values left from an earlier run would carry over.
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 9;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}

	public void Stage11()
	{
		if (PlayerPrefs.GetInt ("S10") == 1) {
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 10;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}
	public void Stage12()
	{
		if (PlayerPrefs.GetInt ("S11") == 1) {
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 11;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}
	public void Stage13()
	{
		if (PlayerPrefs.GetInt ("S12") == 1) {
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 12;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}
	public void Stage14()
	{
		if (PlayerPrefs.GetInt ("S13") == 1) {
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 13;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}
	public void Stage15()
	{
		if (PlayerPrefs.GetInt ("S14") == 1) {
			CarControll.CarCounter = 0;
			CameraSwitch.StopCalling = 0;
			StageComplete.CheckStage = 14;
			BtnClick.Play ();
			Stages.SetActive (false);
			LoadingText.SetActive (true);
			StartCoroutine (ShowLoadGameAD2 ());
		} 
	}
	public void PrivacyLink()
	{
		// Opens a fixed privacy policy page through the platform's URL handler.
		Application.OpenURL ("https://studio-games.example/privacy-policy/");
	}

	/// <summary>
	/// Lets a UI button open whatever URL it passes as the argument.
	/// </summary>
	public void FunctionForButton(string LinkString)
	{
		Application.OpenURL (LinkString);
	}

	public void ShowExitPanel()
	{
		ExitPanel.SetActive (true);
	}
}
