/*
 * Casts a ray forward from this object each frame; when it hits a car controller, it shows a
 * get-in prompt. On the E key it sends "Act" to the hit object's root, passing the game object of
 * the parent CharacterController.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Rigged Car Controller/UI/RCC Get In Get Out")]
public class RCCEnterExitPlayer : MonoBehaviour {

    bool showGui = false;
    public float maxRayDistance = 2f;

    void Update() {

        Vector3 forward = transform.TransformDirection(Vector3.forward);

        RaycastHit hit;

        if (Physics.Raycast(transform.position, forward, out hit, maxRayDistance)) {

            if (hit.transform.GetComponentInParent<RCCCarControllerV2>()) {

                showGui = true;

                if (Input.GetKeyDown(KeyCode.E)) {

                    // The message goes to the car's root, so a handler on the top object receives
                    // it; if no receiver exists, it is ignored.
                    hit.transform.root.SendMessage("Act", GetComponentInParent<CharacterController>().gameObject, SendMessageOptions.DontRequireReceiver);

                }

            } else {

                showGui = false;

            }

        } else {

            showGui = false;

        }

    }

    void OnGUI() {

        // The label position scales with screen size: on a 1700-wide screen, x is 1700 - 1000 =
        // 700.
        if (showGui)
            GUI.Label(new Rect(Screen.width - Screen.width / 1.7f, Screen.height - Screen.height / 1.4f, 800, 100), "Press ''E'' key to Get In");

    }

}
