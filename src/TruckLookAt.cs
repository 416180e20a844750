/*
 * Turns this object to face target each frame, or target2 while CheckStage is 7.
 */
using UnityEngine;

public class TruckLookAt : MonoBehaviour
{
    public Transform target;
    public Transform target2;
    void Start()
    {
        
    }

    
    void Update()
    {
        if(StageComplete.CheckStage != 7)
        {
            transform.LookAt(target);
        }
        else if(StageComplete.CheckStage == 7)
        {
            transform.LookAt(target2);
        }
    }
}
