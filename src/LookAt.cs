using UnityEngine;

public class LookAt : MonoBehaviour {

	public Transform target;
	public Transform target2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Stage 6 aims at target2 and every other stage at target, checked again each frame.
		if (StageComplete.CheckStage != 6) 
		{
			transform.LookAt (target);
		}
		if (StageComplete.CheckStage == 6) {
			transform.LookAt (target2);
		}
	}
}
