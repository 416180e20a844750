/*
 * Camera component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("BoneCracker Games/Rigged Car Controller/Cameras/RCC Cockpit Camera")]
public class RCCCockpitCamera : MonoBehaviour {

    private void Start() {

    }

    private void Update() {

    }

}
