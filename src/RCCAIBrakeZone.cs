/*
 * Holds one public target speed, 50 by default, and no behaviour.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Rigged Car Controller/AI/RCC AI Brake Zone")]
public class RCCAIBrakeZone : MonoBehaviour {

    public float targetSpeed = 50f;

}
