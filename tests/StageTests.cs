/*
 * Drives scene 2, which plays stages 1–9 chosen by StageComplete.CheckStage, a zero-based index
 * set before "load 2" (index 0 is stage 1, index 8 is stage 9). Tests let the setup run with 0.02
 * s waits, fire triggers with "enter", and check the result through OnlyDrives, the markers shown
 * and Completed. Play resets the statics for each test, but they survive loads within a test, as
 * G10 checks. Tests that load more than once therefore set each static they rely on before every
 * load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 2, stages 1–9: jobs G1–G12.
public class StageTests : Play
{
    // Each car of scene 2 with its rigidbody and camera.
    static readonly (string car, string rb, string cam)[] cars =
    {
        ("Truck", "rb", "TruckCam"), ("WhiteCar", "WhiteCarRb", "WhiteCarCam"), ("BlacCar", "BlackCarrb", "BlackCarCam"),
        ("Lamborgini", "LamborginiRb", "LamborginiCam"), ("BlueCar", "BlueCarrb", "BlueCarCam"),
        ("YellowCar", "YellowCarrb", "YellowCarCam"), ("LightBlueCar", "LightBlueCarrb", "LightBlueCarCam"),
    };

    // Only this car drives: its controller and camera config on, its rigidbody free, its camera
    // shown, as is the car itself; every other car hidden or frozen.
    static void OnlyDrives(string driver)
    {
        // A car other than the driver passes when hidden. If shown, its controller and camera
        // config must be off and its rigidbody kinematic. Cameras of the other cars are not
        // checked.
        foreach (var (car, rb, cam) in cars)
            if (car == driver)
            {
                Assert.True(Shown(car) && Drives(car) && C<RCCCarCameraConfig>(car).enabled && Free(rb) && Shown(cam), car + " drives");
            }
            else
            {
                Assert.True(!Shown(car) || (!Drives(car) && !C<RCCCarCameraConfig>(car).enabled && !Free(rb)), car + " is frozen or hidden");
            }
    }

    [Fact]
    public void G1_StageSetup_LetsTheStagesCarDrive()
    {
        // One driver per index 0–8; the truck drives at indices 2, 5 and 7, which are stages 3, 6
        // and 8.
        var drivers = new[] { "WhiteCar", "BlacCar", "Truck", "BlueCar", "LightBlueCar", "Truck", "LightBlueCar", "Truck", "BlueCar" };
        for (int stage = 0; stage < drivers.Length; stage++)
        {
            StageComplete.CheckStage = stage;
            Run("load 2");
            // MainCam2 targets Truck2 at height 8 and distance 35 right after loading, before any
            // wait. The driving car is set only after the first 0.02 s step.
            var camera = C<RCCCarCamera>("MainCam2");
            Assert.Same(O("Truck2").transform, camera.playerCar);
            Assert.Equal((8f, 35f), (camera.height, camera.distance));
            Run("wait 0.02");
            OnlyDrives(drivers[stage]);
        }
        StageComplete.CheckStage = 1;
        Run("load 2", "wait 0.02");
        Assert.True(Shown("CarPaker") && Shown("CarPaker1"));
        Assert.False(Shown("Completer") || Shown("Completer1"));
    }

    [Fact]
    public void G2_FinishCarStage_SavesTheNextStageAndPauses()
    {
        // Only these indices save S(index+1) at Completer1. Index 5 is checked in the next test,
        // where the panel shows without a saved key.
        var saved = new[] { (0, "S1"), (1, "S2"), (3, "S4"), (4, "S5"), (7, "S8"), (8, "S9") };
        foreach (var (stage, key) in saved)
        {
            StageComplete.CheckStage = stage;
            Run("load 2", "wait 0.1");
            Printed();
            Run("enter StageComplete Completer1");
            Completed(key, stage + 1, "Menupanal");
            Assert.False(Shown("Completer") || Shown("Completer1"));
            // Completing a stage also shows an interstitial and two banners, in this order.
            Assert.Equal(new[] { "ad shown: interstitial", "ad shown: top center banner", "ad shown: bottom left banner" }, Printed());
        }
    }

    [Fact]
    public void G2_TruckOrLoadingStage_SavesNoKeyAtTheCompleter()
    {
        StageComplete.CheckStage = 5;
        Run("load 2", "wait 0.1", "enter StageComplete Completer1");
        Assert.Equal(5, StageComplete.CheckStage);
        Assert.Equal(0, PlayerPrefs.GetInt("S6"));
        Assert.True(Shown("Menupanal"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void G3_Next_RunsTheNewStagesSetup()
    {
        Run("load 2", "wait 0.1", "enter StageComplete Completer1");
        // Clearing the camera target and raising StopCalling before Next lets the test see the new
        // stage's setup set both back.
        C<RCCCarCamera>("MainCam2").playerCar = null;
        FixCameraPositin.StopCalling = 200;

        Run("click StageComplete.Next");
        Assert.False(Shown("Menupanal"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("WhiteCar"));
        Assert.True(Shown("CarPaker") && Shown("CarPaker1"));
        Assert.Same(O("Truck2").transform, C<RCCCarCamera>("MainCam2").playerCar);
        Assert.Equal(0, FixCameraPositin.StopCalling);
        // The hand-over to BlacCar, the driver for index 1, needs 0.04 s after Next.
        Run("wait 0.04");
        OnlyDrives("BlacCar");
    }

    [Fact]
    public void G4_CarParker_MovesTheCompleterAndHandsOverToTheNextCar()
    {
        // In index 1 the CarParker1 trigger sets CheckParker to 1, moves Completer to (0, 0, -8),
        // shows both completers and passes control from BlacCar to Lamborgini.
        StageComplete.CheckStage = 1;
        Run("load 2", "wait 0.1", "enter StageComplete CarParker1");
        Assert.Equal(1, StageComplete.CheckParker);
        Assert.Equal(new Vector3(0, 0, -8).ToString(), O("Completer").transform.position.ToString());
        Assert.True(Shown("Completer") && Shown("Completer1"));
        Assert.True(Drives("Lamborgini") && Free("LamborginiRb") && Shown("LamborginiCam"));
        Assert.False(Drives("BlacCar") || Free("BlackCarrb"));

        StageComplete.CheckStage = 4;
        // With CheckParker at 1, index 4 passes control from LightBlueCar to YellowCar.
        StageComplete.CheckParker = 1;
        Run("load 2", "wait 0.1", "enter StageComplete CarParker1");
        Assert.True(Drives("YellowCar") && Free("YellowCarrb") && Shown("YellowCarCam"));
        Assert.False(Drives("LightBlueCar") || Free("LightBlueCarrb"));

        StageComplete.CheckStage = 7;
        Run("load 2", "wait 0.1", "enter StageComplete CarParker1");
        Assert.True(Drives("LightBlueCar") && Free("LightBlueCarrb") && Shown("LightBlueCar"));
        Assert.False(Drives("WhiteCar"));

        StageComplete.CheckStage = 8;
        // With CheckParker at 0, index 8 needs two CarParker1 entries: the first gives WhiteCar
        // control, the second BlacCar.
        StageComplete.CheckParker = 0;
        Run("load 2", "wait 0.1", "enter StageComplete CarParker1");
        OnlyDrives("WhiteCar");
        Run("enter StageComplete CarParker1");
        OnlyDrives("BlacCar");
        Assert.True(Shown("CarPaker"));
    }

    [Fact]
    public void G5_LoadingCarsInStage7_EachArrivalHandsOverAndTheSixthEndsTheStage()
    {
        // Index 6 is stage 7, where arrivals at CarParker2 are counted in CheckCarParking and the
        // sixth ends the stage.
        StageComplete.CheckStage = 6;
        Run("load 2", "wait 0.1");
        OnlyDrives("LightBlueCar");
        Assert.True(Shown("CarParker1") && Shown("BigCarSlider"));
        Assert.False(Shown("CarSlider"));

        var drivers = new[] { "YellowCar", "YellowCar", "Lamborgini", "BlacCar", "BlacCar" };
        // The trigger hides CarParker2, and GameManager shows no marker for the second arrival.
        var markers = new[] { new[] { "CarParker2" }, new string[0], new[] { "CarParker3" }, new[] { "CarParker4" }, new[] { "CarParker4" } };
        for (int arrival = 1; arrival <= 5; arrival++)
        {
            Run("enter StageComplete CarParker2", "wait 0.04");
            Assert.Equal(arrival, StageComplete.CheckCarParking);
            OnlyDrives(drivers[arrival - 1]);
            Assert.Equal(markers[arrival - 1], new[] { "CarParker1", "CarParker2", "CarParker3", "CarParker4" }.Where(Shown));
            // Example: on the third arrival CarSlider shows and BigCarSlider hides, and both stay
            // that way for the fourth and fifth.
            Assert.Equal(arrival >= 3, Shown("CarSlider"));
            Assert.Equal(arrival < 3, Shown("BigCarSlider"));
        }

        // The 0.68 and 0.04 s split places the end of stage 7 between 0.68 and 0.72 s after the
        // sixth arrival. It saves S7 and moves CheckStage to 7.
        Run("enter StageComplete CarParker2", "wait 0.68");
        Assert.False(Shown("Menupanal"));
        Run("wait 0.04");
        Completed("S7", 7, "Menupanal");
    }

    [Fact]
    public void G5_ReplayOfStage7_GivesTheFirstCarsTheBigSliderAgain()
    {
        StageComplete.CheckStage = 6;
        Run("load 2", "wait 0.1");
        for (int arrival = 1; arrival <= 3; arrival++)
            Run("enter StageComplete CarParker2", "wait 0.04");
        Assert.True(Shown("CarSlider"));

        // Restart brings back the big slider used by the first arrivals, even after the third
        // arrival had switched to CarSlider.
        Run("click GameManager.Restart", "wait 0.1");
        Assert.True(Shown("BigCarSlider"));
        Assert.False(Shown("CarSlider"));
    }

    [Fact]
    public void G6_CameraChangers_SwapTheCameras()
    {
        Run("load 2", "wait 0.1");
        Assert.True(Shown("WhiteCarCam"));
        Run("enter StageComplete CameraChanger");
        Assert.False(Shown("WhiteCarCam"));
        Assert.True(Shown("SecondryCam"));

        // Hiding MainCam first makes its showing depend on the MainCameraChanger trigger.
        O("MainCam").SetActive(false);
        Run("enter StageComplete MainCameraChanger");
        Assert.True(Shown("MainCam"));
        Assert.False(Shown("SecondryCam"));
    }

    [Fact]
    public void G7_TruckStages_ParkingTheTruckSavesOrHandsOverToTheWhiteCar()
    {
        // Index 2 is a truck stage: the TruckParker trigger completes it with S3 and hides
        // TParker.
        StageComplete.CheckStage = 2;
        Run("load 2", "wait 0.1");
        Assert.False(Shown("TruckLocker"));
        Assert.True(Shown("TParker") && Shown("TruckArrow"));
        Assert.False(Shown("TParkerForCars"));
        Run("enter TruckParker TruckParker");
        Completed("S3", 3, "Menupanal");
        Assert.False(Shown("TParker"));

        StageComplete.CheckStage = 7;
        Run("load 2", "wait 0.1");
        Assert.True(Shown("TParkerForCars"));
        Assert.False(Shown("TParker"));
        // In index 7 the truck starts at this pose and drives. Then TruckParkerForCars passes
        // control to WhiteCar after 0.04 s.
        Pose("Truck", new Vector3(-142.1f, 4.9f, -579.1f), -90);
        OnlyDrives("Truck");
        Run("enter TruckParker TruckParkerForCars", "wait 0.04");
        Assert.False(Shown("TParkerForCars"));
        OnlyDrives("WhiteCar");
        Assert.True(Shown("CarPaker") && Shown("CarSlider"));
    }

    [Fact]
    public void G7_TruckParkerSetup_RunsOncePerLoadAndStage6PinsTheTruck()
    {
        StageComplete.CheckStage = 1;
        Run("load 2", "wait 0.02");
        Assert.True(Shown("TruckLocker"));
        Assert.False(Shown("TParker") || Shown("TruckArrow"));
        Pose("Truck", new Vector3(57.92f, 0.8f, -518.9f), 0);
        // The truck stays where it was moved, so the setup that posed it does not run again within
        // the same load.
        Run("move Truck 1 2 3", "wait 0.1");
        Pose("Truck", new Vector3(1, 2, 3), 0);

        StageComplete.CheckStage = 8;
        Run("load 2", "wait 0.02");
        Pose("Truck", new Vector3(182f, 0.52f, -212.5f), 90);
        Assert.False(Shown("TParker"));

        StageComplete.CheckStage = 4;
        // ShowCars is 1 for both loads, yet the truck parker's model cars show only at index 5,
        // which also poses TParker.
        TruckParker.ShowCars = 1;
        Run("load 2", "wait 0.1");
        Assert.False(Shown("TruckParker.YellowCar") || Shown("TruckParker.LightBlueCar"));
        StageComplete.CheckStage = 5;
        Run("load 2", "wait 0.1");
        Assert.True(Shown("TruckParker.YellowCar") && Shown("TruckParker.LightBlueCar"));
        Pose("TParker", new Vector3(-90, 1, -42.4f), -90);

        StageComplete.CheckStage = 6;
        // At index 6 the move is undone within one 0.02 s step, so the truck is held at this pose,
        // unlike at index 1.
        Run("load 2", "wait 0.1", "move Truck 1 2 3", "wait 0.02");
        Pose("Truck", new Vector3(-92.5f, 0.52f, -52.4f), 180);
    }

    [Fact]
    public void G8_TruckCamera_FollowsTheTruckFor200Frames()
    {
        Run("load 2", "wait 0.02");
        var camera = C<RCCCarCamera>("MainCam");
        Assert.Same(O("Truck").transform, camera.playerCar);
        Assert.Equal((8f, 35f), (camera.height, camera.distance));

        // 3.98 and 0.02 s make 200 steps of 0.02 s. After them a changed height stays, and putting
        // StopCalling back to 0 restores height 8 on the next step.
        Run("wait 3.98");
        camera.height = 3;
        Run("wait 0.02");
        Assert.Equal(3f, camera.height);

        FixCameraPositin.StopCalling = 0;
        Run("wait 0.02");
        Assert.Equal(8f, camera.height);
    }

    [Fact]
    public void G9_Arrows_FaceTheirTargetOrTarget2InTheirStage()
    {
        Run("load 2", "move target 10 0 0", "move target2 0 0 -10");
        // The expected yaws, 90 and 180, match the directions +x and −z in which target and
        // target2 are placed. CheckStage changes without a reload, so the arrows choose their
        // target on each step: indices 6 and 7 swap which arrow faces target2.
        foreach (var (stage, lookAt, truckLookAt) in new[] { (0, 90f, 90f), (6, 180f, 90f), (7, 90f, 180f) })
        {
            StageComplete.CheckStage = stage;
            Run("wait 0.02");
            Assert.Equal(lookAt, O("LookAt").transform.eulerAngles.y);
            Assert.Equal(truckLookAt, O("TruckLookAt").transform.eulerAngles.y);
        }
    }

    [Fact]
    public void G10_Reset_ReleasingRReloadsTheSceneAndKeepsTheStatics()
    {
        StageComplete.CheckStage = 3;
        Run("load 2");
        var before = O("StageComplete");

        // Releasing R reloads scene 2 with new objects, while CheckStage keeps its value.
        Run("key R");
        Assert.Equal(2, Player.Scene);
        Assert.NotSame(before, O("StageComplete"));
        Assert.Equal(3, StageComplete.CheckStage);
    }

    // Takes the Act message that the player sends to a car.
    class Door : MonoBehaviour
    {
        public GameObject opener;
        /// <summary>
        /// Records the sender so the test can check that E sends Act to the car ahead, with the
        /// player as argument.
        /// </summary>
        void Act(GameObject player) => opener = player;
    }

    [Fact]
    public void G11_GetIn_LabelWhileACarIsAheadAndESendsAct()
    {
        // The truck stands 2.5 units ahead of the player along +z. The next test finds no label at
        // 3.5 units, so the reach lies between the two.
        Run("load 2", "move RCCEnterExitPlayer 100 0 0", "move Truck 100 0 2.5", "wait 0.02");
        Assert.Equal(new[] { "Press ''E'' key to Get In" }, Player.Drawn);

        var door = O("Truck").AddComponent<Door>();
        Run("key E");
        Assert.Same(O("RCCEnterExitPlayer"), door.opener);
    }

    [Fact]
    public void G11_GetIn_NoLabelWithNoCarAhead()
    {
        Run("load 2", "move RCCEnterExitPlayer 100 0 0", "move Truck 100 0 3.5", "wait 0.02");
        Assert.Empty(Player.Drawn);

        // Turned to yaw 180, the player faces −z, so the truck 2 units along +z is behind them and
        // no label is drawn.
        Run("move RCCEnterExitPlayer 100 0 0 180", "move Truck 100 0 2", "wait 0.02");
        Assert.Empty(Player.Drawn);
    }

    [Fact]
    public void G12_Pedal_InputRisesWhilePressedAndFallsWhenReleased()
    {
        // The input reaches 0.5 after 0.1 s pressed and 1 by 0.3 s, so it rises about 5 per second
        // and stops at 1. Released, it falls the same way to 0.
        Run("load 2", "press RCCNGUIController true", "wait 0.1");
        var pedal = C<RCCNGUIController>("RCCNGUIController");
        Assert.Equal(0.5f, pedal.input, 3);
        Run("wait 0.2");
        Assert.Equal(1f, pedal.input);

        Run("press RCCNGUIController false", "wait 0.1");
        Assert.Equal(0.5f, pedal.input, 3);
        Run("wait 0.2");
        Assert.Equal(0f, pedal.input);
    }
}
