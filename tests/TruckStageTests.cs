/*
 * Drives scene 3, which plays stages 10–15 through CheckStage indices 9–14. Tests load with a
 * stage index and fire the TruckCollider and CarControll triggers. They move control between cars
 * by setting CameraSwitch.CameraSwitchCounter and clearing its StopCalling. ShownModels keeps the
 * order of the models array, so asserts check both which model cars show and in what order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 3, stages 10–15: jobs H1–H4.
public class TruckStageTests : Play
{
    static readonly string[] models = { "RBlueCar", "RRedCar", "RYellowCar", "RPurpleCar", "ROringeCar", "RBlackCar" };

    static string[] ShownModels() => models.Where(Shown).ToArray();

    [Fact]
    public void H1_StageSetup_PosesTheTruckAndShowsTheStagesCars()
    {
        // Index 10 restores the zeroed time scale on load, poses the truck and shows the first
        // four models.
        StageComplete.CheckStage = 10;
        Time.timeScale = 0;
        Run("load 3");
        Assert.Equal(1, Time.timeScale);
        Pose("Truck", new Vector3(205, 0.52f, 472), 180);
        Assert.Equal(new[] { "RBlueCar", "RRedCar", "RYellowCar", "RPurpleCar" }, ShownModels());

        // Index 13 shows only RBlackCar and sets the switch counter to 3 and CheckSlider to 1.
        StageComplete.CheckStage = 13;
        Run("load 3");
        Pose("Truck", new Vector3(-270, 0.52f, 32), 90);
        Assert.Equal(new[] { "RBlackCar" }, ShownModels());
        Assert.Equal(3, CameraSwitch.CameraSwitchCounter);
        Assert.Equal(1, TruckCollider.CheckSlider);
    }

    [Fact]
    public void H2_CarSwitch_GivesTheControlsAndCameraToTheCountersCar()
    {
        // Counter n gives control to cars[n-1]; each rigidbody is named after its car plus "rb".
        var cars = new[] { "Truck", "RedCar", "BlackCar", "OringeCar", "PurpleCar", "BlueCar", "YellowCar" };
        StageComplete.CheckStage = 10;
        // With CheckSlider at 2, BigSlider shows for every car but the truck, and Slider never
        // shows.
        TruckCollider.CheckSlider = 2;
        Run("load 3");
        for (int counter = 1; counter <= 7; counter++)
        {
            CameraSwitch.CameraSwitchCounter = counter;
            // Clearing StopCalling before each wait lets the switch run again for the new counter.
            CameraSwitch.StopCalling = 0;
            Run("wait 0.02");
            foreach (var car in cars)
            {
                Assert.Equal(car == cars[counter - 1], Drives(car));
                Assert.Equal(car == cars[counter - 1], Free(car + "rb"));
            }
            var camera = C<RCCCarCamera>("MainCam");
            Assert.Same(O(cars[counter - 1]).transform, camera.playerCar);
            // The truck keeps the far view, height 8 and distance 35; every other car gets 3 and
            // 8.
            Assert.Equal(counter == 1 ? (8f, 35f) : (3f, 8f), (camera.height, camera.distance));
            Assert.Equal(counter != 1, Shown("BigSlider"));
            Assert.False(Shown("Slider"));
        }

        // StopCalling is left as the last switch set it, so the switch does not run again and a
        // changed height stays.
        C<RCCCarCamera>("MainCam").height = 1;
        Run("wait 0.02");
        Assert.Equal(1f, C<RCCCarCamera>("MainCam").height);
    }

    [Fact]
    public void H2_CarSwitch_SliderByCheckSliderAndCarsSetOnTheModelCars()
    {
        StageComplete.CheckStage = 10;
        Run("load 3");
        // CheckSlider 1 shows Slider instead. Counter 6 with CheckTruckStop 1 also sets RBlueCar
        // on BlueModal's position at yaw −90, hides BlueModal and clears CheckTruckStop.
        TruckCollider.CheckSlider = 1;
        TruckCollider.CheckTruckStop = 1;
        CameraSwitch.CameraSwitchCounter = 6;
        CameraSwitch.StopCalling = 0;
        Run("move BlueModal 5 1 7", "wait 0.02");
        Assert.True(Shown("Slider"));
        Assert.False(Shown("BigSlider"));
        Pose("RBlueCar", new Vector3(5, 1, 7), -90);
        Assert.False(Shown("BlueModal"));
        Assert.Equal(0, TruckCollider.CheckTruckStop);
    }

    [Fact]
    public void H3_TruckArrivals_InStage9ShowAParkerAndTheLastSavesS10()
    {
        StageComplete.CheckStage = 9;
        // In index 9 the first truck arrival shows CarParker1, places TruckParkerBox and sets the
        // switch counter to 4. The second arrival, with CarCounter at 3, completes the stage.
        Run("load 3", "wait 0.02", "enter TruckCollider Truck");
        Assert.True(Shown("CarParker1"));
        Assert.Equal(new Vector3(-223, 1, -300).ToString(), O("TruckParkerBox").transform.position.ToString());
        Assert.Equal(4, CameraSwitch.CameraSwitchCounter);
        Assert.Equal(0, CameraSwitch.StopCalling);

        CarControll.CarCounter = 3;
        Run("enter TruckCollider Truck");
        Completed("S10", 10, "MainCanvas");
        Assert.False(Shown("TruckParkerBox"));
    }

    [Fact]
    public void H3_TruckArrivals_Stage11HidesTheBoxAndStage12SavesAtTheSecond()
    {
        StageComplete.CheckStage = 11;
        // In index 11 the first arrival hides the box and sets CheckTruckStop; in index 12 the
        // stage ends only at the second arrival.
        Run("load 3", "wait 0.02", "enter TruckCollider Truck");
        Assert.False(Shown("TruckParkerBox"));
        Assert.True(Shown("CarParker1"));
        Assert.Equal(1, TruckCollider.CheckTruckStop);

        StageComplete.CheckStage = 12;
        Run("load 3", "wait 0.02", "enter TruckCollider Truck");
        Pose("TruckParkerBox", new Vector3(-495, 4.35f, -753), -70);
        Assert.Equal(0, PlayerPrefs.GetInt("S13"));
        Assert.False(Shown("MainCanvas"));
        Run("enter TruckCollider Truck");
        Completed("S13", 13, "MainCanvas");
    }

    [Fact]
    public void H4_CarArrivals_StepTheMarkersAndTheFourthSavesTheNextStage()
    {
        StageComplete.CheckStage = 10;
        Run("load 3", "wait 0.02", "enter TruckCollider Truck");
        // Each car tag sets its own counter and leaves one marker shown; for example, Car02 gives
        // counter 6 and CarParker4.
        var steps = new[] { ("Car", 2, "CarParker2"), ("Car02", 6, "CarParker4"), ("Car03", 7, "CarParker3") };
        foreach (var (tag, counter, marker) in steps)
        {
            Run("enter CarControll " + tag);
            Assert.Equal(counter, CameraSwitch.CameraSwitchCounter);
            Assert.Equal(new[] { marker }, new[] { "CarParker1", "CarParker2", "CarParker3", "CarParker4" }.Where(Shown));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("S11"));

        // The fourth tag brings CarCounter to 4 and saves S11 for index 10.
        Run("enter CarControll Car04");
        Assert.Equal(4, CarControll.CarCounter);
        Completed("S11", 11, "MainCanvas");
    }

    [Fact]
    public void H4_CarArrivals_OtherTagsDoNotCountAndStages12And14EndDifferently()
    {
        StageComplete.CheckStage = 12;
        // In index 12 the tag Truck adds nothing to CarCounter, and Car followed by Car05 changes
        // neither the counter, the slider nor the stage.
        Run("load 3", "enter CarControll Truck");
        Assert.Equal(0, CarControll.CarCounter);
        Run("enter CarControll Car", "enter CarControll Car05");
        Assert.Equal(1, CameraSwitch.CameraSwitchCounter);
        Assert.Equal(0, TruckCollider.CheckSlider);
        Assert.False(Shown("CarParker3") || Shown("CarParker4"));
        Assert.Equal(12, StageComplete.CheckStage);
        Assert.False(Shown("MainCanvas"));

        StageComplete.CheckStage = 14;
        CarControll.CarCounter = 0;
        // In index 14 the end comes at Car03: CheckStage goes back to 0 and the game pauses with
        // MainCanvas shown, but no S15 is saved.
        Run("load 3", "enter CarControll Car", "enter CarControll Car06");
        Assert.Equal(14, StageComplete.CheckStage);
        Assert.False(Shown("MainCanvas"));
        Run("enter CarControll Car02");
        Assert.True(Shown("CarParker2"));
        Run("enter CarControll Car03");
        Assert.Equal(0, StageComplete.CheckStage);
        Assert.True(Shown("MainCanvas"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("S15"));
    }
}
