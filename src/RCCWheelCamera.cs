/*
 * Camera component with empty Start and Update, so it has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("BoneCracker Games/Rigged Car Controller/Cameras/RCC Wheel Camera")]
public class RCCWheelCamera : MonoBehaviour {

    private void Start() {

    }

    private void Update() {

    }

}
