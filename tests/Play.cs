using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the program with no saved progress, and drives the start's
// own scenes with the typed commands.
public abstract class Play : IDisposable
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "car-carrier-tests-PlayerPrefs.txt");
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        File.Delete(prefs);
        Console.SetOut(output);
        Scenes.Register();
        Player.Quit = false;
        Time.timeScale = 1;
        StageComplete.CheckStage = 0;
        StageComplete.CheckParker = 0;
        StageComplete.CheckCarParking = 0;
        StageComplete.FuncCaller = 0;
        StageComplete.checkCarPicker = 0;
        TruckParker.ShowCars = 0;
        TruckParker.StopCalling = 0;
        FixCameraPositin.StopCalling = 0;
        CameraSwitch.CameraSwitchCounter = 1;
        CameraSwitch.StopCalling = 0;
        CarControll.CarCounter = 0;
        TruckCollider.CheckSlider = 0;
        TruckCollider.CheckTruckStop = 0;
        ChangeControl.ChangeControll = 1;
        DayOrNight.CheckDayOrNight = 0;
        GameManager.ShowBigSlider = 0;
        // Past the first-run info, which pauses the first game scene of a run (job B1).
        GameManager.ShowEngineInfo = 1;
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line);
    }

    // The lines printed since the last call.
    protected string[] Printed()
    {
        var lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
        output.GetStringBuilder().Clear();
        return lines;
    }

    protected static GameObject O(string name) => Player.Objects.First(o => o.name == name);
    protected static bool Shown(string name) => O(name).activeSelf;
    protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();
    protected static bool Drives(string car) => C<RCCCarControllerV2>(car).enabled;
    protected static bool Free(string rigidbody) => !C<Rigidbody>(rigidbody).isKinematic;

    // A stage completed: its key saved, the next stage set, the panel shown, the game paused.
    protected static void Completed(string key, int nextStage, string panel)
    {
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(nextStage, StageComplete.CheckStage);
        Assert.True(Shown(panel));
        Assert.Equal(0, Time.timeScale);
    }

    protected static void Pose(string name, Vector3 position, float yaw)
    {
        var t = O(name).transform;
        Assert.Equal(position.ToString(), t.position.ToString());
        Assert.Equal(yaw, t.eulerAngles.y);
    }
}
