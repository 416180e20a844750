/*
 * Runs a per-stage countdown shown in a Text field; at zero it shows FailPanel, hides RccLeft and
 * RccRight, calls the AdsScript ad and banner methods, and pauses the game. Update starts the
 * coroutine once, guarded by StopCalling. The coroutine takes its start value from
 * StageComplete.CheckStage and ticks once per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text time;
    public int TimeCounter;
    int StopCalling;
    public GameObject FailPanel;
    public GameObject RccLeft, RccRight;
    void Start()
    {
        FailPanel.SetActive(false);
    }
    void Update()
    
    {
        // StopCalling starts at 0, so the coroutine starts on the first frame only.
        if (StopCalling == 0)
        {
            StartCoroutine(TimeCounterFunction());
            StopCalling = 1;
        }
    }
    IEnumerator TimeCounterFunction()
    {

        // A stage outside 0 to 14 leaves TimeCounter at its current value, such as the value set
        // in the Inspector.
        if (StageComplete.CheckStage == 0)
        {
            TimeCounter = 40;
        }
        if (StageComplete.CheckStage == 1)
        {
            TimeCounter = 80;
        }
        if (StageComplete.CheckStage == 2)
        {
            TimeCounter = 155;
        }
        if (StageComplete.CheckStage == 3)
        {
            TimeCounter = 60;
        }
        if (StageComplete.CheckStage == 4)
        {
            TimeCounter = 160;
        }
        if (StageComplete.CheckStage == 5)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 6)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 7)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 8)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 9)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 10)
        {
            TimeCounter = 180;
        }
        if (StageComplete.CheckStage == 11)
        {
            TimeCounter = 300;
        }
        if (StageComplete.CheckStage == 12)
        {
            TimeCounter = 250;
        }
        if (StageComplete.CheckStage == 13)
        {
            TimeCounter = 250;
        }
        if (StageComplete.CheckStage == 14)
        {
            TimeCounter = 300;
        }
        while (TimeCounter >= 0)
        {
            // The value is shown before waiting, so a count of 40 shows 40 first and shows 0 for
            // its final second.
            time.text = ""+ TimeCounter;
            yield return new WaitForSeconds(1);
            // At 0 the fail step runs once, after 0 has been displayed; the decrement to -1 then
            // ends the loop.
            if(TimeCounter == 0)
            {
                FailPanel.SetActive(true);
                RccLeft.SetActive(false);
                RccRight.SetActive(false);
                AdsScript.ShowAdOnLevelCompleteOrPause();
                AdsScript.ShowTopCenterBanner();
                AdsScript.ShowBottomLeftBanner();
                Time.timeScale = 0;
            }
            TimeCounter--;
        }
    }
}
