/*
 * Each time the object is enabled, it hides every ad and then, with a two-in-three chance, shows
 * the custom panel and one randomly chosen ad.
 */
using UnityEngine;
using System.Collections;

public class ShowCustomAd : MonoBehaviour {
	public GameObject[] Ads;
	public GameObject CustomAdPanel;
	private int CheckAdPanel;
	private int CheckWhichAd;

	void OnEnable () {
	// Integer Random.Range excludes its maximum, so this gives 0, 1 or 2. Ads needs at least one
	// entry when the panel shows.
	CheckAdPanel = Random.Range (0, 3);
	CheckWhichAd = Random.Range (0, Ads.Length);
	for (int i = 0; i < Ads.Length; i++) {
			Ads [i].SetActive (false);
		}
		if (CheckAdPanel == 1 || CheckAdPanel == 2) {
			CustomAdPanel.SetActive (true);
			Ads [CheckWhichAd].SetActive (true);
		} else {
			CustomAdPanel.SetActive (false);
		}
		
	}

	IEnumerator ShowCustomPanel () {
		yield return new WaitForSeconds (1);

	}

	public void CustomAdFunction(string AdLink)
	{
		Application.OpenURL (AdLink);
	}
}
