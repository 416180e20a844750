using UnityEngine;
using Xunit;

// Scenes 2 and 3: jobs B1–B8.
public class GameTests : Play
{
    [Fact]
    public void B1_FirstRunInfo_PausesTheFirstGameSceneUntilResume()
    {
        // The asserts below show that zero counts as the first run: scene 2 opens with the engine
        // info shown and time stopped until Resume.
        GameManager.ShowEngineInfo = 0;
        Run("load 2");
        Assert.True(Shown("EngineInfo"));
        Assert.Equal(0, Time.timeScale);

        Run("click GameManager.Resume");
        Assert.False(Shown("EngineInfo"));
        Assert.Equal(1, Time.timeScale);

        // A 0.02-second wait is one Player.Frame. Scene 3 must then keep running with neither
        // panel up, so the info shows only once.
        Run("load 3", "wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("EngineInfo") || Shown("PauseMenu"));
    }

    [Fact]
    public void B2_PauseAndResume_ShowAndHideThePauseMenu()
    {
        Run("load 2");
        // The bare call comes before the click so that the next comparison covers only the lines
        // the click prints.
        Printed();
        Run("click GameManager.Puase");
        Assert.Equal(new[] { "ad shown: interstitial", "ad shown: top center banner", "ad shown: bottom left banner" }, Printed());
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("RccLeft") || Shown("RccRight"));
        Assert.Equal(0, Time.timeScale);

        Run("click GameManager.Resume");
        Assert.Equal(new[] { "ad removed: top center banner", "ad removed: bottom left banner" }, Printed());
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shown("RccLeft") && Shown("RccRight"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void B3_Restart_ReloadsTheStagesSceneWithItsStaticsReset()
    {
        StageComplete.CheckStage = 4;
        StageComplete.CheckCarParking = 3;
        StageComplete.CheckParker = 3;
        Run("load 2");
        var before = O("GameManager");
        Printed();
        Run("click GameManager.Restart");
        Assert.Equal(new[] { "ad removed: top center banner", "ad removed: bottom left banner" }, Printed());
        Assert.Equal(0, StageComplete.CheckCarParking);
        Assert.Equal(1, StageComplete.CheckParker);
        Assert.Equal(2, Player.Scene);
        // A restart rebuilds the scene. Player.Load clears Player.Objects and reruns the scene's
        // builder, so the GameManager found afterwards is a new object.
        Assert.NotSame(before, O("GameManager"));

        StageComplete.CheckStage = 11;
        CarControll.CarCounter = 3;
        Run("load 3");
        // These are set after the load, so the values asserted below come from Restart and not
        // from the scene's start-up.
        CameraSwitch.CameraSwitchCounter = 5;
        CameraSwitch.StopCalling = 1;
        Run("click GameManager.Restart");
        Assert.Equal(3, Player.Scene);
        Assert.Equal(0, CarControll.CarCounter);
        Assert.Equal(1, CameraSwitch.CameraSwitchCounter);
        Assert.Equal(0, CameraSwitch.StopCalling);
        // CheckStage survives a restart, so the same stage reopens.
        Assert.Equal(11, StageComplete.CheckStage);
    }

    [Fact]
    public void B3_Restart_ResetsCheckParkerOnlyInStages1And8()
    {
        // Each pair is a stage and the CheckParker value expected after a restart that began from
        // 5.
        foreach (var (stage, parker) in new[] { (1, 0), (3, 5) })
        {
            StageComplete.CheckStage = stage;
            StageComplete.CheckParker = 5;
            Run("load 2", "click GameManager.Restart");
            Assert.Equal(parker, StageComplete.CheckParker);
        }
    }

    [Fact]
    public void B4_MainMenu_FromThePauseMenuOpensAMenuThatLoadsStages()
    {
        StageComplete.CheckStage = 6;
        StageComplete.CheckCarParking = 4;
        Run("load 2", "click GameManager.Puase");
        Printed();
        Run("click GameManager.MainMenu");
        Assert.Equal(new[] { "ad removed: top center banner", "ad removed: bottom left banner", "ad shown: top center banner" }, Printed());
        Assert.Equal(0, StageComplete.CheckCarParking);
        Assert.Equal(6, StageComplete.CheckStage);
        Assert.Equal(0, Player.Scene);

        Run("click MenuManager.Stage1", "wait 2.1");
        Assert.Equal(2, Player.Scene);
        Assert.Equal(0, StageComplete.CheckStage);
    }

    [Fact]
    public void B5_Chartboost_IsShown()
    {
        Run("load 3");
        Printed();
        Run("click GameManager.ShowChartBoost");
        Assert.Equal(new[] { "ad shown: Chartboost" }, Printed());
    }

    [Fact]
    public void B6_Countdown_ShowsTheStagesSecondsAndFailsPastZero()
    {
        Run("load 2", "wait 0.02");
        var time = C<UnityEngine.UI.Text>("time");
        Assert.Equal("40", time.text);
        Run("wait 1");
        Assert.Equal("39", time.text);
        Run("wait 39.9");
        Assert.Equal("0", time.text);
        Assert.False(Shown("FailPanel"));
        Printed();

        Run("wait 0.1");
        Assert.True(Shown("FailPanel"));
        Assert.False(Shown("RccLeft") || Shown("RccRight"));
        Assert.Equal(new[] { "ad shown: interstitial", "ad shown: top center banner", "ad shown: bottom left banner" }, Printed());
        Assert.Equal(0, Time.timeScale);

        StageComplete.CheckStage = 14;
        Run("load 3", "wait 0.02");
        // Stage 14 in scene 3 starts from 300, against the 40 seen above.
        Assert.Equal("300", C<UnityEngine.UI.Text>("time").text);
    }

    [Fact]
    public void B6_Countdown_StandsStillWhileTimeScaleIs0()
    {
        // Player.Frame sets Time.deltaTime to FrameLength times Time.timeScale. While paused at
        // timeScale 0, no frame adds any time, so five seconds of frames leave the count at 40.
        Run("load 2", "wait 0.02", "click GameManager.Puase", "wait 5");
        Assert.Equal("40", C<UnityEngine.UI.Text>("time").text);
        Run("click GameManager.Resume", "wait 1");
        Assert.Equal("39", C<UnityEngine.UI.Text>("time").text);
    }

    [Fact]
    public void B7_SteeringMode_EachPressSetsAllSevenCars()
    {
        var cars = new[] { "Truck", "RedCar", "BlackCar", "OringeCar", "PurpleCar", "BlueCar", "YellowCar" };
        StageComplete.CheckStage = 10;
        Run("load 3");
        // Four presses walk a cycle of three modes: wheel, then accelerometer, then neither, and
        // the fourth press returns to the wheel. Left and Right are both shown only in the neither
        // mode.
        foreach (var (wheel, accelerometer) in new[] { (true, false), (false, true), (false, false), (true, false) })
        {
            Run("click ChangeControl.StearingOnOff");
            foreach (var car in cars)
            {
                Assert.Equal(wheel, C<RCCCarControllerV2>(car).steeringWheelControl);
                Assert.Equal(accelerometer, C<RCCCarControllerV2>(car).useAccelerometerForSteer);
            }
            Assert.Equal(!wheel && !accelerometer, Shown("Left") && Shown("Right"));
        }
    }

    [Fact]
    public void B8_DayOrNight_TheChoiceLightsTheSceneAndOutlivesALoad()
    {
        Run("load 2");
        Assert.True(Shown("DayLight"));
        Assert.False(Shown("NightLight"));

        Run("click DayOrNight.Night", "key R");
        Assert.False(Shown("DayLight"));
        Assert.True(Shown("NightLight"));

        // Day is chosen in scene 2 and checked after scene 3 loads. Load clears every object, so
        // the choice has to be kept outside them.
        Run("click DayOrNight.Day", "load 3");
        Assert.True(Shown("DayLight"));
        Assert.False(Shown("NightLight"));
    }
}
