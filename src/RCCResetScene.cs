/*
 * Reloads the currently loaded level when the R key is released.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("BoneCracker Games/Rigged Car Controller/Etc/RCC ResetScene")]
public class RCCResetScene : MonoBehaviour {
	
	void Update () {

		if (Input.GetKeyUp(KeyCode.R))
			Application.LoadLevel(Application.loadedLevel);
			
	}
	
}
