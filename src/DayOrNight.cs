using UnityEngine;

public class DayOrNight : MonoBehaviour {

	public GameObject DayLight;
	public GameObject NightLight;
	public static int CheckDayOrNight = 0;

	// Use this for initialization
	void Start () {
		// Applies the stored choice. Any value other than 0 or 1 leaves both lights as placed in
		// the scene.
		if (CheckDayOrNight == 0)
		{
			DayLight.SetActive (true);
			NightLight.SetActive (false);
		}
		if (CheckDayOrNight == 1)
		{
			DayLight.SetActive (false);
			NightLight.SetActive (true);
		}


	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Stores the choice in CheckDayOrNight, so a reload keeps it.
	/// </summary>
	public void Day()
	{
		DayLight.SetActive (true);
		NightLight.SetActive (false);
		CheckDayOrNight = 0;
	}
	public void Night()
	{
		DayLight.SetActive (false);
		NightLight.SetActive (true);
		CheckDayOrNight = 1;
	}
}
