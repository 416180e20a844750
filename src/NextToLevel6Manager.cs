/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using UnityEngine;

public class NextToLevel6Manager : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
