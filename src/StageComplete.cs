/*
 * Runs a multi-stage parking level in which one vehicle at a time is made drivable by a
 * non-kinematic Rigidbody, enabled RCCCarControllerV2 and RCCCarCameraConfig, and an active camera
 * object, while the others are parked or hidden. Start frames the truck, sets the trigger objects
 * for the current stage, then starts stopController, which waits 0.01 s and applies that stage's
 * vehicle layout. OnTriggerEnter reacts to the tag of whatever enters: it counts parkings, swaps
 * the drivable car, moves trigger objects, and advances the static CheckStage with a saved
 * PlayerPrefs flag before pausing. Next and the FuncCaller and checkCarPicker flags rerun
 * stopController from Update. Static fields, its own and those of GameManager, TruckParker,
 * FixCameraPositin and RCCUIDashboardButton, carry state between these scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageComplete : MonoBehaviour
{
    /// <summary>
    /// The camera that Start and Next point at Truck2's transform, with height 8 and distance 35.
    /// </summary>
    public RCCCarCamera MainCam2;
    public RCCCarControllerV2 Truck2;
    /// <summary>
    /// Each car is a trio of object, Rigidbody and camera object, switched together: Truck with rb
    /// and TruckCam, BlacCar with BlackCarrb and BlackCarCam, and so on for the rest.
    /// </summary>
    public GameObject Truck;
    public Rigidbody rb;
    public GameObject TruckCam;
    public GameObject MainCam;
    public GameObject BlacCar;
    public Rigidbody BlackCarrb;
    public GameObject BlackCarCam;

    public GameObject Lamborgini;
    public Rigidbody LamborginiRb;
    public GameObject LamborginiCam;

    public GameObject WhiteCar;
    public Rigidbody WhiteCarRb;
    public GameObject WhiteCarCam;

    public GameObject BlueCar;
    public Rigidbody BlueCarrb;
    public GameObject BlueCarCam;

    public GameObject YellowCar;
    public Rigidbody YellowCarrb;
    public GameObject YellowCarCam;

    public GameObject LightBlueCar;
    public Rigidbody LightBlueCarrb;
    public GameObject LightBlueCarCam;

    public GameObject Carlock;

    /// <summary>
    /// CarSlider and BigCarSlider are usually set opposite each other; during stage 6 Update
    /// decides between them every frame.
    /// </summary>
    public GameObject CarSlider;
    public GameObject BigCarSlider;

    public GameObject Menupanal;
    /// <summary>
    /// Completer and Completer1 are shown and hidden as a pair, and so are CarPaker and CarPaker1.
    /// Only Completer and CarPaker are ever moved.
    /// </summary>
    public GameObject Completer;
    public GameObject Completer1;

    public GameObject CarPaker;
    public GameObject CarPaker1;

    public GameObject BlackModal;
    public GameObject LamborginiModal;

    public GameObject SecondryCam;

    /// <summary>
    /// Hidden every time a CarParker2-tagged object enters.
    /// </summary>
    public GameObject CarParker2;

    /// <summary>
    /// Current stage, 0 to 9 in this code. As a static it keeps its value when the scene is
    /// rebuilt. Start, Update and stopController read it, and OnTriggerEnter advances it.
    /// </summary>
    public static int CheckStage = 0;
    /// <summary>
    /// Number of CarParker1-tagged entries. It is never reset in this class.
    /// </summary>
    public static int CheckParker;
    /// <summary>
    /// Number of CarParker2-tagged entries. It is never reset in this class, and stopController's
    /// stage 6 layout tests it for zero.
    /// </summary>
    public static int CheckCarParking;
    /// <summary>
    /// Next sets this to 1, and the following Update starts stopController and clears it to 0, so
    /// the layout is reapplied once.
    /// </summary>
    public static int FuncCaller;
    /// <summary>
    /// When it is 1, Update starts stopController and moves it to 2, so the next frame does not
    /// start another run.
    /// </summary>
    public static int checkCarPicker;

    // Start is called before the first frame update
    void Start()
    {
        // Same framing that Next applies again before returning to play.
        MainCam2.playerCar = Truck2.transform;
        MainCam2.height = 8;
        MainCam2.distance = 35;

        BigCarSlider.SetActive(false);



        // The wait inside uses scaled time, and timeScale is set to 1 below before it can elapse.
        // Left at 0 from an earlier pause, the coroutine would never continue.
        StartCoroutine(stopController());

        SecondryCam.SetActive(false);

        BlackModal.SetActive(false);
        LamborginiModal.SetActive(false);

        // Stage 0 offers the completion objects and stage 1 the parking objects. Other stages
        // leave both pairs as stopController sets them.
        if(CheckStage == 0)
        {
            CarPaker.SetActive(false);
            CarPaker1.SetActive(false);

            Completer.SetActive(true);
            Completer1.SetActive(true);
        }

        if (CheckStage == 1)
        {
            CarPaker.SetActive(true);
            CarPaker1.SetActive(true);

            Completer.SetActive(false);
            Completer1.SetActive(false);
        }

        

        // Undoes the pause that a completion in OnTriggerEnter leaves behind when the scene starts
        // again.
        Menupanal.SetActive(false);
        Time.timeScale = 1;
        Carlock.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        

        if(FuncCaller == 1)
        {
            StartCoroutine(stopController());
            FuncCaller = 0;
        }

        // Only in stage 6: a ShowBigSlider of 0 shows the big slider and 1 the small one, and any
        // other value changes neither.
        if(GameManager.ShowBigSlider == 0 && CheckStage == 6)
        {
            CarSlider.SetActive(false);
            BigCarSlider.SetActive(true);
        }

        else if(GameManager.ShowBigSlider == 1 && CheckStage == 6)
        {
            CarSlider.SetActive(true);
            BigCarSlider.SetActive(false);
        }

        if (checkCarPicker == 1)
        {
            StartCoroutine(stopController());

            checkCarPicker = 2;

        }
    }

    /// <summary>
    /// Applies the layout for CheckStage. Only one branch below matches, and a stage without a
    /// branch, such as 9, gets only the truck step.
    /// </summary>
    IEnumerator stopController()
    {
        yield return new WaitForSeconds(0.01f);

        // The truck is parked for every stage but 2, including 5 and 7. Their branches run later
        // and make it drivable again, so this step must stay before them.
        if (CheckStage != 2)
        {
            rb.isKinematic = true;
            Truck.GetComponent<RCCCarControllerV2>().enabled = false;
            Truck.GetComponent<RCCCarCameraConfig>().enabled = false;

            TruckCam.SetActive(false);
        }

        // Stage 0: WhiteCar is drivable. YellowCar, BlueCar and LightBlueCar are hidden, and
        // BlacCar and Lamborgini are parked in place.
        if (CheckStage == 0)
        {
            WhiteCarCam.SetActive(true);

            BlackCarrb.isKinematic = true;
            BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
            BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            BlackCarCam.SetActive(false);

            YellowCar.SetActive(false);
            YellowCarCam.SetActive(false);

            LamborginiRb.isKinematic = true;
            Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
            Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;

            LamborginiCam.SetActive(false);

            WhiteCarRb.isKinematic = false;
            WhiteCar.SetActive(true);
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = true;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = true;

            WhiteCarCam.SetActive(true);

            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);

            LightBlueCar.SetActive(false);
            LightBlueCarCam.SetActive(false);

        }


        // Stage 1: BlacCar is drivable, and WhiteCar is parked and hidden.
        if (CheckStage == 1)
        {
            WhiteCarCam.SetActive(false);

            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);

            BlackCarrb.isKinematic = false;
            BlacCar.GetComponent<RCCCarControllerV2>().enabled = true;
            BlacCar.GetComponent<RCCCarCameraConfig>().enabled = true;

            BlackCarCam.SetActive(true);

            LamborginiRb.isKinematic = true;
            Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
            Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;

            LamborginiCam.SetActive(false);

            LightBlueCarCam.SetActive(false);
            LightBlueCar.SetActive(false);

            YellowCar.SetActive(false);
            YellowCarCam.SetActive(false);

            WhiteCarRb.isKinematic = true;
            WhiteCar.SetActive(false);
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            WhiteCarCam.SetActive(false);


        }

        // Stage 2: the truck is drivable, both modal objects are shown, and the completion and
        // parking objects and CarSlider are hidden.
        if (CheckStage == 2)
        {
            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);

            rb.isKinematic = false;
            Truck.GetComponent<RCCCarControllerV2>().enabled = true;
            Truck.GetComponent<RCCCarCameraConfig>().enabled = true;
            TruckCam.SetActive(true);

            BlackModal.SetActive(true);
            LamborginiModal.SetActive(true);

            Completer.SetActive(false);
            Completer1.SetActive(false);
            CarSlider.SetActive(false);
            CarPaker.SetActive(false);
            CarPaker1.SetActive(false);


            YellowCar.SetActive(false);
            YellowCarCam.SetActive(false);

            BlackCarrb.isKinematic = true;
            BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
            BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            BlackCarCam.SetActive(false);

            


            LamborginiRb.isKinematic = true;
            Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
            Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;

            LamborginiCam.SetActive(false);

            LightBlueCarCam.SetActive(false);
            LightBlueCar.SetActive(false);

            WhiteCarRb.isKinematic = true;
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            WhiteCarCam.SetActive(false);
        }

        // Stage 3: BlueCar is drivable. Completer is raised from wherever it is, so each run adds
        // height: a y of 0 becomes 1.4, and a second run makes it 2.8.
        if (CheckStage == 3)
        {
            float x = Completer.transform.position.x;
            float y = Completer.transform.position.y;
            float z = Completer.transform.position.z;
            Completer.transform.position = new Vector3(x, y + 1.4f, z);

            Completer.SetActive(true);
            Completer1.SetActive(true);
            BigCarSlider.SetActive(true);

            CarSlider.SetActive(false);

            BlackModal.SetActive(true);
            LamborginiModal.SetActive(true);

            BlueCarrb.isKinematic = false;
            BlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
            BlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;

            BlueCarCam.SetActive(true);

            LightBlueCarCam.SetActive(false);
            LightBlueCar.SetActive(false);

            rb.isKinematic = true;
            Truck.GetComponent<RCCCarControllerV2>().enabled = false;
            Truck.GetComponent<RCCCarCameraConfig>().enabled = false;
            TruckCam.SetActive(false);

            CarPaker.SetActive(false);
            CarPaker1.SetActive(false);


            YellowCar.SetActive(false);
            YellowCarCam.SetActive(false);

            BlackCarrb.isKinematic = true;
            BlacCar.SetActive(false);
            BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
            BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            BlackCarCam.SetActive(false);

            LamborginiRb.isKinematic = true;
            Lamborgini.SetActive(false);
            Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
            Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;

            LamborginiCam.SetActive(false);

            WhiteCarRb.isKinematic = true;
            WhiteCar.SetActive(false);
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            WhiteCarCam.SetActive(false);
        }

        // Stage 4: LightBlueCar is drivable. CarPaker is placed 2.8 above Completer's current
        // position, not its own, so Completer at (10, 1, 5) puts CarPaker at (10, 3.8, 5).
        if (CheckStage == 4)
        {
            float x = Completer.transform.position.x;
            float y = Completer.transform.position.y;
            float z = Completer.transform.position.z;
            CarPaker.transform.position = new Vector3(x, y + 2.8f, z);

            CarPaker.SetActive(true);
            CarPaker1.SetActive(true);
            BigCarSlider.SetActive(true);

            CarSlider.SetActive(false);

            BlackModal.SetActive(true);
            LamborginiModal.SetActive(true);

            BlueCarCam.SetActive(false);
            BlueCar.SetActive(false);

            YellowCarrb.isKinematic = true;
            YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
            YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;

            YellowCarCam.SetActive(false);

            LightBlueCarrb.isKinematic = false;
            LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
            LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;

            LightBlueCarCam.SetActive(true);


            rb.isKinematic = true;
            Truck.GetComponent<RCCCarControllerV2>().enabled = false;
            Truck.GetComponent<RCCCarCameraConfig>().enabled = false;
            TruckCam.SetActive(false);

            Completer.SetActive(false);
            Completer1.SetActive(false);

            BlacCar.SetActive(false);
            BlackCarCam.SetActive(false);

            Lamborgini.SetActive(false);
            LamborginiCam.SetActive(false);

            WhiteCar.SetActive(false);
            WhiteCarCam.SetActive(false);
        }

        // Stage 5: TruckParker.ShowCars becomes 1, the truck is drivable and every other car is
        // hidden.
        if (CheckStage == 5)
        {
            TruckParker.ShowCars = 1;
            rb.isKinematic = false;
            Truck.GetComponent<RCCCarControllerV2>().enabled = true;
            Truck.GetComponent<RCCCarCameraConfig>().enabled = true;
            TruckCam.SetActive(true);

            BlackModal.SetActive(true);
            LamborginiModal.SetActive(true);

            Completer.SetActive(false);
            Completer1.SetActive(false);
            CarSlider.SetActive(false);
            CarPaker.SetActive(false);
            CarPaker1.SetActive(false);


            YellowCar.SetActive(false);
            YellowCarCam.SetActive(false);

            BlacCar.SetActive(false);
            BlackCarCam.SetActive(false);

            WhiteCar.SetActive(false);
            WhiteCarCam.SetActive(false);

            Lamborgini.SetActive(false);
            LamborginiCam.SetActive(false);

            LightBlueCar.SetActive(false);
            LightBlueCarCam.SetActive(false);

            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);
        }

        // Stage 6: TruckParker.ShowCars becomes 2 and four cars are placed at fixed spots at x
        // -92.6. YellowCar sits at y 3.72 over BlacCar at 1.1 at z -46.29, and LightBlueCar sits
        // over Lamborgini at z -39.06. The lower two are turned 180 degrees.
        if (CheckStage == 6)
        {
            TruckParker.ShowCars = 2;
            BlackModal.SetActive(false);
            LamborginiModal.SetActive(false);

            Completer.SetActive(false);
            CarPaker.SetActive(false);

            WhiteCar.SetActive(false);
            WhiteCarCam.SetActive(false);

            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);

            BlacCar.SetActive(true);
            YellowCar.SetActive(true);
            Lamborgini.SetActive(true);
            LightBlueCar.SetActive(true);

            YellowCar.transform.position = new Vector3(-92.6f, 3.72f, -46.29f);
            LightBlueCar.transform.position = new Vector3(-92.6f, 3.72f, -39.06f);

            BlacCar.transform.position = new Vector3(-92.6f, 1.1f, -46.29f);
            BlacCar.transform.eulerAngles = new Vector3(0,180,0);

            Lamborgini.transform.position = new Vector3(-92.6f, 1.1f, -39.06f);
            Lamborgini.transform.eulerAngles = new Vector3(0,180,0);

            // LightBlueCar is made drivable only while no CarParker2 entry has been counted.
            // Otherwise the cars keep the control states OnTriggerEnter gave them.
            if (CheckCarParking == 0)
            {
                YellowCarrb.isKinematic = true;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                YellowCarCam.SetActive(false);

                LightBlueCarrb.isKinematic = false;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                LightBlueCarCam.SetActive(true);

                BlackCarrb.isKinematic = true;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlackCarCam.SetActive(false);

                LamborginiRb.isKinematic = true;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;
                LamborginiCam.SetActive(false);
            }

            WhiteCarRb.isKinematic = true;
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;
            WhiteCarCam.SetActive(false);
        }

        // Stage 7 depends on TruckParker.StopCalling. For any value but 2, the truck is drivable
        // and WhiteCar is parked at a fixed spot facing 180 degrees. For 2, WhiteCar takes over
        // and the parking objects and slider are shown.
        if (CheckStage == 7)
        {
            BlackCarCam.SetActive(false);

            BlueCar.SetActive(false);
            BlueCarCam.SetActive(false);

            LamborginiCam.SetActive(false);

            WhiteCar.SetActive(true);


            if (TruckParker.StopCalling != 2)
            {
                WhiteCar.transform.eulerAngles = new Vector3(0, 180, 0);

                WhiteCar.transform.position = new Vector3(-60.36f, -0.87f, 188.58f);

                rb.isKinematic = false;
                Truck.GetComponent<RCCCarControllerV2>().enabled = true;
                Truck.GetComponent<RCCCarCameraConfig>().enabled = true;
                TruckCam.SetActive(true);

                WhiteCarRb.isKinematic = true;
                WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
                WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                WhiteCarCam.SetActive(false);

                YellowCarrb.isKinematic = true;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                YellowCarCam.SetActive(false);

                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;

                LightBlueCarCam.SetActive(false);

                CarPaker.SetActive(false);
                CarSlider.SetActive(false);
            }

            else if (TruckParker.StopCalling == 2)
            {
                rb.isKinematic = true;
                Truck.GetComponent<RCCCarControllerV2>().enabled = false;
                Truck.GetComponent<RCCCarCameraConfig>().enabled = false;
                TruckCam.SetActive(false);

                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;

                LightBlueCarCam.SetActive(false);

                WhiteCarRb.isKinematic = false;
                WhiteCar.GetComponent<RCCCarControllerV2>().enabled = true;
                WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                WhiteCarCam.SetActive(true);

                RCCUIDashboardButton.startTruck = 1;

                CarPaker.SetActive(true);
                CarSlider.SetActive(true);
                // Setting StopCalling to 4 means a later run of this method in stage 7 takes the
                // first branch.
                TruckParker.StopCalling = 4;
            }

            YellowCar.SetActive(false);
            BigCarSlider.SetActive(false);


            Lamborgini.SetActive(false);
            BlacCar.SetActive(false);

            LamborginiCam.SetActive(false);

            Completer.SetActive(false);
        }

        // Stage 8: TruckParker.ShowCars becomes 3, CarPaker is put 9 units along negative x from
        // Completer, and BlueCar is drivable.
        if (CheckStage == 8)
        {
            TruckParker.ShowCars = 3;
            Completer.SetActive(false);
            BlackModal.SetActive(true);

            float x = Completer.transform.position.x;
            float y = Completer.transform.position.y;
            float z = Completer.transform.position.z;
            CarPaker.transform.position = new Vector3(x - 9f, y, z);

            BlueCarrb.isKinematic = false;

            BlueCar.SetActive(true);
            BlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
            BlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;
            BlueCarCam.SetActive(true);


            BlackCarrb.isKinematic = true;
            BlacCar.SetActive(false);
            BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
            BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
            BlackCarCam.SetActive(false);


            WhiteCarRb.isKinematic = true;
            WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
            WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;
            WhiteCarCam.SetActive(false);


            Lamborgini.SetActive(false);
            LightBlueCar.SetActive(false);
            YellowCar.SetActive(false);

            LamborginiCam.SetActive(false);
            LightBlueCarCam.SetActive(false);
            YellowCarCam.SetActive(false);

        }
    }

    /// <summary>
    /// Has no caller in this class. It hides WhiteCar, although stage 0's layout shows it again. It
    /// raises FuncCaller so the next Update reruns stopController, and it resets the time scale to
    /// 1 so that run's wait can end.
    /// </summary>
    public void Next()
    {
        FixCameraPositin.StopCalling = 0;
        MainCam2.playerCar = Truck2.transform;
        MainCam2.height = 8;
        MainCam2.distance = 35;

        WhiteCar.SetActive(false);
        FuncCaller = 1;
        Menupanal.SetActive(false);
        Time.timeScale = 1;

        CarPaker.SetActive(true);
        CarPaker1.SetActive(true);

    }

    /// <summary>
    /// Returning IEnumerator lets the CarParker2 branch wait 0.7 s before showing the menu. Each
    /// tag test is separate, but one collider has one tag, so at most one of the main branches
    /// acts.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {

        // CameraChanger switches from WhiteCarCam to SecondryCam, and MainCameraChanger switches
        // back to MainCam.
        if (col.gameObject.tag == "CameraChanger")
        {
            WhiteCarCam.SetActive(false);
            SecondryCam.SetActive(true);
        }

        if(col.gameObject.tag == "MainCameraChanger")
        {
            MainCam.SetActive(true);
            SecondryCam.SetActive(false);
        }

        // Completion: the menu is shown and the stage advances 0→1, 1→2, 3→4, 4→5, 7→8 and 8→9.
        // The PlayerPrefs key is S plus the new stage, so stage 3 saves S4 = 1. Stages 2, 5, 6 and
        // 9 do not advance here but still show the menu, call the ads and pause.
        if (col.gameObject.tag == "Completer1")
        {
            Menupanal.SetActive(true);
            Completer.SetActive(false);
            Completer1.SetActive(false);

            if(CheckStage == 0)
            {
                PlayerPrefs.SetInt("S1", 1);
                CheckStage = 1;
            }

            else if(CheckStage == 1)
            {
                PlayerPrefs.SetInt("S2", 1);
                CheckStage = 2;
            }

            else if (CheckStage == 3)
            {
                PlayerPrefs.SetInt("S4", 1);
                CheckStage = 4;
            }

            else if (CheckStage == 4)
            {
                PlayerPrefs.SetInt("S5", 1);
                CheckStage = 5;
            }

            else if (CheckStage == 7)
            {
                PlayerPrefs.SetInt("S8", 1);
                CheckStage = 8;
            }

            else if (CheckStage == 8)
            {
                PlayerPrefs.SetInt("S9", 1);
                CheckStage = 9;
            }

            

            AdsScript.ShowAdOnLevelCompleteOrPause();
            AdsScript.ShowTopCenterBanner();
            AdsScript.ShowBottomLeftBanner();

            // Pausing at timeScale 0 also freezes stopController's scaled wait, until Next or
            // Start sets the scale back to 1.
            Time.timeScale = 0;
        }

        // The counter rises before it is tested. With a start of 0, entry 1 hands control to
        // YellowCar, entry 2 changes no car, entry 3 gives Lamborgini outside stage 7, and entries
        // 4 and 5 give BlacCar.
        if(col.gameObject.tag == "CarParker2")
        {
            RCCUIDashboardButton.startTruck = 1;
            CheckCarParking += 1;
            CarParker2.SetActive(false);

            print("Hello ./ i am changed car . . . " + CheckCarParking );

            if (CheckCarParking == 1)
            {
                YellowCarrb.isKinematic = false;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = true;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                YellowCarCam.SetActive(true);

                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                LightBlueCarCam.SetActive(false);

                BlackCarrb.isKinematic = true;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlackCarCam.SetActive(false);

                LamborginiRb.isKinematic = true;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;
                LamborginiCam.SetActive(false);
            }

            if (CheckCarParking == 0)
            {
                YellowCarrb.isKinematic = true;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                YellowCarCam.SetActive(false);
                YellowCar.SetActive(false);

                LightBlueCarrb.isKinematic = false;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                LightBlueCarCam.SetActive(true);

                BlackCarrb.isKinematic = true;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlackCarCam.SetActive(false);

                LamborginiRb.isKinematic = true;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;
                LamborginiCam.SetActive(false);
            }

            if(CheckCarParking == 3 && CheckStage != 7)
            {
                YellowCarrb.isKinematic = true;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                YellowCarCam.SetActive(false);

                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                LightBlueCarCam.SetActive(false);

                BlackCarrb.isKinematic = true;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlackCarCam.SetActive(false);

                LamborginiRb.isKinematic = false;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = true;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = true;
                LamborginiCam.SetActive(true);
            }

            if(CheckCarParking == 4 || CheckCarParking == 5)
            {
                YellowCarrb.isKinematic = true;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = false;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                YellowCarCam.SetActive(false);

                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                LightBlueCarCam.SetActive(false);

                BlackCarrb.isKinematic = false;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = true;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                BlackCarCam.SetActive(true);

                LamborginiRb.isKinematic = true;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = false;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = false;
                LamborginiCam.SetActive(false);
            }

            // From the sixth entry on, after 0.7 s of scaled time, the menu opens and the stage
            // advances. Only the step from 6 to 7 saves a flag, S7. Then the game pauses.
            if (CheckCarParking > 5)
            {
                yield return new WaitForSeconds(0.7f);
                Menupanal.SetActive(true);

                if (CheckStage == 0)
                {
                    CheckStage = 1;
                }

                else if (CheckStage == 1)
                {
                    CheckStage = 2;
                }

                else if (CheckStage == 3)
                {
                    CheckStage = 4;
                }

                else if (CheckStage == 4)
                {
                    CheckStage = 5;
                }

                else if (CheckStage == 6)
                {
                    PlayerPrefs.SetInt("S7",1);
                    CheckStage = 7;
                }

                else if (CheckStage == 7)
                {
                    CheckStage = 8;
                }

                Time.timeScale = 0;
            }
        }

        // Each entry moves Completer 8 units back in z, and the second entry also raises it 2.8.
        // The completion pair is then shown and the parking pair hidden.
        if (col.gameObject.tag == "CarParker1")
        {
            RCCUIDashboardButton.startTruck = 1;
            CheckParker += 1;

            float x = Completer.transform.position.x;
            float y = Completer.transform.position.y;
            float z = Completer.transform.position.z;
            Completer.transform.position = new Vector3(x, y, z - 8f);

            if(CheckParker == 2)
            {
                float x1 = Completer.transform.position.x;
                float y1 = Completer.transform.position.y;
                float z1 = Completer.transform.position.z;
                Completer.transform.position = new Vector3(x1, y1 + 2.8f, z1);
            }

            Completer.SetActive(true);
            Completer1.SetActive(true);
            CarPaker1.SetActive(false);

            SecondryCam.SetActive(false);
            CarPaker.SetActive(false);

            // In stage 8 the first entry moves Completer again. Together with the earlier z step,
            // a Completer at (0, 0, 0) ends at (-8, 2.8, 0). Control then passes from BlueCar to
            // WhiteCar.
            if (CheckStage == 8 && CheckParker == 1)
            {
                x = Completer.transform.position.x;
                y = Completer.transform.position.y;
                z = Completer.transform.position.z;
                Completer.transform.position = new Vector3(x - 8f, y + 2.8f, z + 8f);

                LamborginiCam.SetActive(false);
                LightBlueCarCam.SetActive(false);
                YellowCarCam.SetActive(false);
                CarSlider.SetActive(false);
                BigCarSlider.SetActive(true);

                Lamborgini.SetActive(false);
                LightBlueCar.SetActive(false);
                YellowCar.SetActive(false);
                CarPaker.SetActive(false);

                Completer.SetActive(true);
                Completer1.SetActive(true);

                WhiteCarRb.isKinematic = false;
                WhiteCar.GetComponent<RCCCarControllerV2>().enabled = true;
                WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                WhiteCarCam.SetActive(true);

                BlueCarrb.isKinematic = true;
                BlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlueCarCam.SetActive(false);
            }

            // In stage 8 the second entry puts CarPaker where Completer now is, shows it in place
            // of Completer and hands control to BlacCar.
            if (CheckStage == 8 && CheckParker == 2)
            {
                LightBlueCarCam.SetActive(false);
                YellowCarCam.SetActive(false);
                LamborginiCam.SetActive(false);
                Lamborgini.SetActive(false);
                LightBlueCar.SetActive(false);
                YellowCar.SetActive(false);

                x = Completer.transform.position.x;
                y = Completer.transform.position.y;
                z = Completer.transform.position.z;
                CarPaker.transform.position = new Vector3(x, y, z);
                CarPaker.SetActive(true);
                CarPaker1.SetActive(true);

                Completer.SetActive(false);

                BlacCar.SetActive(true);
                BlackCarrb.isKinematic = false;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = true;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                BlackCarCam.SetActive(true);

                WhiteCarRb.isKinematic = true;
                WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
                WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                WhiteCarCam.SetActive(false);

                BlueCarrb.isKinematic = true;
                BlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlueCarCam.SetActive(false);
            }

            // In stage 7 every entry shows LightBlueCar and makes it drivable, with WhiteCar
            // parked.
            if (CheckParker != 0 && CheckStage == 7)
            {
                LightBlueCarrb.isKinematic = false;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = true;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                LightBlueCarCam.SetActive(true);
                LightBlueCar.SetActive(true);

                WhiteCarRb.isKinematic = true;
                WhiteCar.GetComponent<RCCCarControllerV2>().enabled = false;
                WhiteCar.GetComponent<RCCCarCameraConfig>().enabled = false;

                WhiteCarCam.SetActive(false);
                LamborginiCam.SetActive(false);
            }

            // Outside stages 7, 8 and 9, any count but 2 gives Lamborgini control, and the else
            // branch gives YellowCar control at a count of at least 2. In stage 0, entry 1 gives
            // Lamborgini, entry 2 gives YellowCar and entry 3 gives Lamborgini again.
            if (CheckParker != 2 && CheckStage != 8 && CheckStage != 7 && CheckStage != 9)
            {
                YellowCarCam.SetActive(false);

                BlackCarrb.isKinematic = true;
                BlacCar.GetComponent<RCCCarControllerV2>().enabled = false;
                BlacCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                BlackCarCam.SetActive(false);

                LamborginiRb.isKinematic = false;
                Lamborgini.GetComponent<RCCCarControllerV2>().enabled = true;
                Lamborgini.GetComponent<RCCCarCameraConfig>().enabled = true;
                LamborginiCam.SetActive(true);
            }

            else if (CheckParker >= 2 && CheckStage != 8 && CheckStage != 7 )
            {
                LightBlueCarrb.isKinematic = true;
                LightBlueCar.GetComponent<RCCCarControllerV2>().enabled = false;
                LightBlueCar.GetComponent<RCCCarCameraConfig>().enabled = false;
                LightBlueCarCam.SetActive(false);

                YellowCarrb.isKinematic = false;
                YellowCar.GetComponent<RCCCarControllerV2>().enabled = true;
                YellowCar.GetComponent<RCCCarCameraConfig>().enabled = true;
                YellowCarCam.SetActive(true);
            }
        }

        if (col.gameObject.tag == "CarParker")
        {

        }
    }
}
