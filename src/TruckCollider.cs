/*
 * Handles the truck-parking stages 9 to 14. Start hides the car parkers and MainCanvas, then
 * places the parking box or car parkers for the current stage. Each entry of a "Truck"-tagged
 * collider runs that stage's step, which writes shared statics (CameraSwitch.CameraSwitchCounter,
 * CheckSlider, RCCUIDashboardButton.startTruck, CheckTruckStop). A step can reveal the next car
 * parker or move the box to the next spot. On a final step it saves an unlock key, advances
 * StageComplete.CheckStage, shows MainCanvas and pauses.
 */
using UnityEngine;

public class TruckCollider : MonoBehaviour
{
    /// <summary>
    /// Static and set to 1 or 2 by the trigger steps; this class never resets it, so it carries
    /// over between scene loads.
    /// </summary>
    public static int CheckSlider = 0;
    public GameObject TruckParkerBox;
    public GameObject CarParker1;
    public GameObject CarParker2;
    public GameObject CarParker3;
    public GameObject CarParker4;
    public GameObject MainCanvas;
    public static int CheckTruckStop;
    /// <summary>
    /// Per-instance step counter for stages 12 and 14; it starts at 0 on each load, and only stage
    /// 12 advances it, to 1.
    /// </summary>
    public int CheckTruckStageClear;
    void Start()
    {
        CarParker1.SetActive(false);
        CarParker2.SetActive(false);
        CarParker3.SetActive(false);
        CarParker4.SetActive(false);
        MainCanvas.SetActive(false);

        // At most one of these stage branches matches; in stages 9 and below, Start leaves the box
        // where the scene placed it.
        if (StageComplete.CheckStage == 10)
        {
            TruckParkerBox.transform.eulerAngles = new Vector3(0, 90, 0);
            TruckParkerBox.transform.position = new Vector3(1, 1, 430);
        }
        if (StageComplete.CheckStage == 11)
        {
            TruckParkerBox.transform.eulerAngles = new Vector3(0, 0, 0);
            TruckParkerBox.transform.position = new Vector3(65f, 0.35f, -500);
        }
        if (StageComplete.CheckStage == 12)
        {
            TruckParkerBox.transform.eulerAngles = new Vector3(0, 58, 0);
            TruckParkerBox.transform.position = new Vector3(-290, 4.35f, -890);
        }
        // Stage 13 positions three car parkers instead of the box, but only CarParker4 is
        // activated here.
        if (StageComplete.CheckStage == 13)
        {
            CarParker1.transform.eulerAngles = new Vector3(0, -25.47f, 0);
            CarParker1.transform.position = new Vector3(-330, 2.9f, -970);
            CarParker2.transform.eulerAngles = new Vector3(0, -25.47f, 0);
            CarParker2.transform.position = new Vector3( 140f , 0.3f,-605);
            CarParker4.transform.eulerAngles = new Vector3(0, 0, 0);
            CarParker4.transform.position = new Vector3(-500, 0.9f, -770);
            CarParker4.SetActive(true);
        }
        if (StageComplete.CheckStage == 14)
        {
            TruckParkerBox.transform.eulerAngles = new Vector3(0, -33, 0);
            TruckParkerBox.transform.position = new Vector3(-341, 4.35f, -980);
        }
    }
    
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Truck")
        {
            // Stage 9 is a multi-drop loop: CarControll.CarCounter values 0, 1 and 2 each reveal a
            // car parker and move the box along z to -300, -100 and 0. A value of 3 finishes the
            // stage.
            if (StageComplete.CheckStage == 9)
            {
                if (CarControll.CarCounter == 0)
                {
                    CameraSwitch.CameraSwitchCounter = 4;
                    CarParker1.SetActive(true);
                    CheckSlider = 1;
                    TruckParkerBox.transform.position = new Vector3(-223, 1, -300);
                }
                else if (CarControll.CarCounter == 1)
                {
                    CameraSwitch.CameraSwitchCounter = 3;

                    CarParker2.SetActive(true);
                    CheckSlider = 1;
                    TruckParkerBox.transform.position = new Vector3(-223, 1, -100);

                }
                else if (CarControll.CarCounter == 2)
                {
                    CameraSwitch.CameraSwitchCounter = 6;

                    CarParker4.SetActive(true);
                    CheckSlider = 2;
                    TruckParkerBox.transform.position = new Vector3(-223, 1, 0);
                }
                else if (CarControll.CarCounter == 3)
                {
                    // Setting CheckStage to 10 makes the stage-10 block below also run in this
                    // same call, and that block hides TruckParkerBox.
                    if (StageComplete.CheckStage == 9)
                    {
                        PlayerPrefs.SetInt("S10", 1);
                        StageComplete.CheckStage = 10;
                    }
                    MainCanvas.SetActive(true);
                    Time.timeScale = 0;
                }
                
            }
            // Stages 10 and 11 hide the box on contact and only act further while CarCounter is 0.
            if (StageComplete.CheckStage == 10)
            {
                TruckParkerBox.SetActive(false);
                if (CarControll.CarCounter == 0)
                {
                    CameraSwitch.CameraSwitchCounter = 5;
                    CarParker1.SetActive(true);
                    CheckSlider = 1;
                }
            }
            if (StageComplete.CheckStage == 11)
            {
                TruckParkerBox.SetActive(false);
                if (CarControll.CarCounter == 0)
                {
                    CameraSwitch.CameraSwitchCounter = 7;
                    RCCUIDashboardButton.startTruck = 1;
                    CarParker1.SetActive(true);
                    CheckSlider = 2;
                    CheckTruckStop = 1;
                }
            }
            if (StageComplete.CheckStage == 12)
            {
                // Stage 12 takes two contacts. The first moves the box to a second spot and sets
                // the counter to 1. The second saves S13, advances to stage 13, shows MainCanvas
                // and pauses.
                if (CheckTruckStageClear == 0)
                {
                    TruckParkerBox.transform.eulerAngles = new Vector3(0, -70, 0);
                    TruckParkerBox.transform.position = new Vector3(-495f, 4.35f, -753f);
                    if (CarControll.CarCounter == 0)
                    {
                        CameraSwitch.CameraSwitchCounter = 6;
                        RCCUIDashboardButton.startTruck = 1;
                        CarParker4.SetActive(true);
                        CheckSlider = 2;
                    }
                    CheckTruckStageClear = 1;
                }
                else if (CheckTruckStageClear == 1)
                {
                    if (StageComplete.CheckStage == 12)
                    {
                        PlayerPrefs.SetInt("S13", 1);
                        StageComplete.CheckStage = 13;
                    }
                    MainCanvas.SetActive(true);
                    Time.timeScale = 0;
                }
            }
            // Nothing sets CheckTruckStageClear in stage 14, so this block repeats on every
            // contact.
            if(StageComplete.CheckStage == 14)
            {
                if(CheckTruckStageClear == 0)
                {
                    TruckParkerBox.SetActive(false);
                    CameraSwitch.CameraSwitchCounter = 2;
                    CheckSlider = 2;
                    CarParker4.SetActive(true);
                }
                
            }
            // These two lines run on every Truck contact, whatever the stage, after the stage
            // step.
            RCCUIDashboardButton.startTruck = 1;
            CameraSwitch.StopCalling = 0;
        }
        
    }
}
