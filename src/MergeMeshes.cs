/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using UnityEngine;
using VacuumShaders.TerrainToMesh;

public class MergeMeshes : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
