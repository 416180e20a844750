/*
 * Sets up the truck, parking markers and cars for the current stage once after load, then reacts
 * to ShowCars and stage 6 every frame. On trigger contact it completes a parking stage or hands
 * progress to StageComplete. The one-time setup is gated by the static StopCalling, which Start
 * resets to 0.
 */
using UnityEngine;

public class TruckParker : MonoBehaviour
{
    public GameObject MenuPanal;
    public GameObject TruckLocker;
    public GameObject LightBlueCar, YellowCar;
    public GameObject UpperCarLocker, LowerCarLocker;
    public GameObject Truck;
    public GameObject TruckArrow;
    public GameObject TParkerForCars;
    public static int ShowCars;
    public static int ActiveYellowCarForStage9;
    public static int ActiveBlackCarForStage9;
    /// <summary>
    /// Static, so one value is shared by all instances and kept across scene loads; this is why
    /// Start resets it.
    /// </summary>
    public static int StopCalling = 0;
    public GameObject TParker;
    void Start()
    {
        TruckArrow.SetActive(false);
        TParker.SetActive(false);
        UpperCarLocker.SetActive(false);
        LowerCarLocker.SetActive(false);
        LightBlueCar.SetActive(false);
        YellowCar.SetActive(false);
        StopCalling = 0;
    }

    
    void Update()
    {
        if (StopCalling == 0)
        {
            if (StageComplete.CheckStage == 1)
            {
                Truck.transform.position = new Vector3(57.92f, 0.8f, -518.9f);
            }
            // Stages 2, 5 and 7 open the truck route by turning the locker off and the parker and
            // arrow on; every other stage locks it.
            if (StageComplete.CheckStage == 2 || StageComplete.CheckStage == 5 || StageComplete.CheckStage == 7)
            {
                TruckLocker.SetActive(false);
                TParker.SetActive(true);
                TruckArrow.SetActive(true);
            }
            else
            {
                TruckArrow.SetActive(false);
                TParker.SetActive(false);
                TruckLocker.SetActive(true);
            }
            // Stage 7 swaps TParker for TParkerForCars and overrides the activation just above, so
            // the order of these blocks matters.
            if (StageComplete.CheckStage == 7)
            {

                Truck.transform.eulerAngles = new Vector3(0, -90, 0);
                Truck.transform.position = new Vector3(-142.1f, 4.9f, -579.1f);
                TParkerForCars.SetActive(true);
                TParker.SetActive(false);
            }
            else
            {
                TParkerForCars.SetActive(false);
            }
            if (StageComplete.CheckStage == 8)
            {
                Truck.transform.eulerAngles = new Vector3(0, 90, 0);
                Truck.transform.position = new Vector3(182f, 0.52f, -212.5f);
                TParker.SetActive(false);
            }
            // Placement in stage 9 is skipped unless StageComplete.CheckParker is 0, but the arrow
            // and parker below are turned on either way.
            if (StageComplete.CheckStage == 9)
            {
                if (StageComplete.CheckParker == 0)
                {
                    TruckLocker.SetActive(false);
                    Truck.transform.eulerAngles = new Vector3(0, -90, 0);
                    Truck.transform.position = new Vector3(57.1f, 0.52f, -495.2f);
                    TParker.transform.eulerAngles = new Vector3(0, 90, 0);
                    TParker.transform.position = new Vector3(-223, 1, -400);
                }
            }
            if(StageComplete.CheckStage == 9)
            {
                TruckArrow.SetActive(true);
                TParker.SetActive(true);
            }
            StopCalling = 1;
        }
        // The following checks run every frame, so a change to ShowCars takes effect on the next
        // frame; with ShowCars at 1 in stage 5, TParker is re-placed each frame.
        if (StageComplete.CheckStage == 5)
        {
            if (ShowCars == 1)
            {
                LightBlueCar.SetActive(true);
                YellowCar.SetActive(true);
                TParker.transform.eulerAngles = new Vector3(0, -90, 0);
                TParker.transform.position = new Vector3(-90, 1, -42.4f);
            }
        }
        if (ShowCars == 2)
        {
            LightBlueCar.SetActive(false);
            YellowCar.SetActive(false);
        }
        if(ShowCars == 3)
        {
            LightBlueCar.SetActive(true);
        }
        // Stage 6 resets the truck to a fixed pose every frame.
        if (StageComplete.CheckStage == 6)
        {
            Truck.transform.eulerAngles = new Vector3(0, 180, 0);
            Truck.transform.position = new Vector3(-92.5f, 0.52f, -52.4f);
        }
    }
    void OnTriggerEnter(Collider col)
    {
        // Reaching the car parker hides it, sets StageComplete.checkCarPicker, and sets
        // StopCalling to 2, which keeps the setup block from running again.
        if(col.gameObject.tag == "TruckParkerForCars")
        {
            TParkerForCars.SetActive(false);
            StageComplete.checkCarPicker = 1;
            StopCalling = 2;
        }
        if (col.gameObject.tag == "TruckParker")
        {
            TParker.SetActive(false);
            // Outside stage 9 the menu panel is shown and the game paused; only stages 2 and 5
            // also save an unlock key and advance CheckStage.
            if (StageComplete.CheckStage != 9)
            {
                MenuPanal.SetActive(true);
                if (StageComplete.CheckStage == 2)
                {
                    PlayerPrefs.SetInt("S3", 1);
                    StageComplete.CheckStage = 3;
                }
                if (StageComplete.CheckStage == 5)
                {
                    PlayerPrefs.SetInt("S6", 1);
                    StageComplete.CheckStage = 6;
                }
                // A timeScale of 0 also halts the Timer countdown, which waits in scaled seconds.
                Time.timeScale = 0;
            }
            else if (StageComplete.CheckStage == 9)
            {
                ActiveYellowCarForStage9 = 2;
                TParker.SetActive(false);
                StageComplete.FuncCaller = 1;
            }
        }
    }
}
