/*
 * Turns press-and-hold into a ramped 0-to-1 input: OnPress sets a flag, and Update raises or
 * lowers input by sensitivity per second.
 */
using UnityEngine;

public class RCCNGUIController : MonoBehaviour {

    public float input;
    public float sensitivity = 5f;
    bool pressing = false;

    void Start() {

    }

    void OnPress(bool isPressed) {

        if (isPressed) {

            pressing = true;

        } else {

            pressing = false;

        }

    }

    void Update() {

        if (pressing) {

            input += Time.deltaTime * sensitivity;

        } else {

            input -= Time.deltaTime * sensitivity;

        }

        // Clamp to 0 and 1; at sensitivity 5, a full swing takes 0.2 seconds.
        if (input < 0)
            input = 0;

        if (input > 1)
            input = 1;

    }

}
