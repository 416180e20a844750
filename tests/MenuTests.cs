/*
 * Loads scene 0 and works the menu by clicking MenuManager methods, then reads the active objects,
 * the static fields and the printed lines. Printed returns only what was printed since its last
 * call. Tests therefore call it once after loading to drop the banner line, so later asserts see
 * only the output of the click under test. Stage locks follow PlayerPrefs keys, which are set
 * before the load so the menu finds them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 0, the main menu: jobs M1–M6.
public class MenuTests : Play
{
    [Fact]
    public void M1_OpenMenu_ShowsTheLocksThatThePlayerPrefsHold()
    {
        // n runs 2, 4, …, 14, so this saves S1, S3, …, S13. The key S(n-1) unlocks stage n,
        // leaving the odd stages locked.
        for (int n = 2; n <= 15; n += 2)
            PlayerPrefs.SetInt("S" + (n - 1), 1);
        Run("load 0");

        Assert.Equal(new[] { "ad shown: top center banner" }, Printed());
        Assert.False(Shown("ExitPanel"));
        Assert.False(Shown("LoadingText"));
        for (int n = 2; n <= 15; n++)
        {
            // Example: stage 4 has S3 saved, so BLock4 shows and Lock4 hides; stage 5 lacks S4, so
            // Lock5 shows.
            Assert.Equal(n % 2 == 1, Shown("Lock" + n));
            Assert.Equal(n % 2 == 0, Shown("BLock" + n));
        }
        Assert.False(Shown("Stages"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void M2_StageList_SwapsTheStagesAndTheMainMenu()
    {
        Run("load 0");
        Printed();

        Run("click MenuManager.PlayStageSelect");
        Assert.Equal(new[] { "ad removed: top center banner", "ad shown: top center banner" }, Printed());
        Assert.True(Shown("Stages"));
        Assert.False(Shown("MainMenu"));

        Run("click MenuManager.BackToMenu");
        Assert.Equal(new[] { "ad removed: top center banner", "ad shown: top center banner" }, Printed());
        Assert.False(Shown("Stages"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void M3_PlayStage_SetsItsStaticsAndLoadsItsScene2sLater()
    {
        PlayerPrefs.SetInt("S5", 1);
        PlayerPrefs.SetInt("S10", 1);
        CarControll.CarCounter = 3;
        CameraSwitch.StopCalling = 1;
        Run("load 0", "click MenuManager.PlayStageSelect");
        Printed();

        // CheckStage counts from zero, so Stage6 stores 5. The click plays its sound and swaps the
        // banner for an interstitial.
        Run("click MenuManager.Stage6");
        Assert.Equal(5, StageComplete.CheckStage);
        Assert.Equal(1, TruckParker.ShowCars);
        Assert.False(Shown("Stages"));
        Assert.True(Shown("LoadingText"));
        Assert.Equal(new[] { "sound played: BtnClick", "ad removed: top center banner", "ad shown: AdMob interstitial" }, Printed());
        // The 1.98 and 0.02 s split shows that the scene switch comes at two seconds and not
        // before.
        Run("wait 1.98");
        Assert.Equal(0, Player.Scene);
        Run("wait 0.02");
        Assert.Equal(2, Player.Scene);

        // Stage11 is unlocked by S10, loads scene 3 and clears the CarCounter seeded at 3 above.
        Run("load 0", "click MenuManager.Stage11", "wait 2");
        Assert.Equal(10, StageComplete.CheckStage);
        Assert.Equal(0, CarControll.CarCounter);
        Assert.Equal(3, Player.Scene);

        PlayerPrefs.SetInt("S1", 1);
        PlayerPrefs.SetInt("S8", 1);
        PlayerPrefs.SetInt("S9", 1);
        // S1 and S8 unlock Stage2 and Stage9, and each of these clicks clears CheckParker. It is
        // seeded again before every load because statics survive loads.
        foreach (var stage in new[] { "Stage2", "Stage9" })
        {
            StageComplete.CheckParker = 2;
            Run("load 0", "click MenuManager." + stage);
            Assert.Equal(0, StageComplete.CheckParker);
        }
        CarControll.CarCounter = 3;
        Run("load 0", "click MenuManager.Stage10");
        Assert.Equal(0, CarControll.CarCounter);
    }

    [Fact]
    public void M3_LockedStage_DoesNothing()
    {
        Run("load 0", "click MenuManager.PlayStageSelect");
        Printed();

        // Nothing is saved, so both stages are locked: the two clicks print one notice in all, and
        // no scene loads within three seconds.
        Run("click MenuManager.Stage2", "click MenuManager.Stage7", "wait 3");
        Assert.Equal(new[] { "Please Play Stage 1 Complete . . " }, Printed());
        Assert.Equal(0, StageComplete.CheckStage);
        Assert.True(Shown("Stages"));
        Assert.False(Shown("LoadingText"));
        Assert.Equal(0, Player.Scene);
    }

    [Fact]
    public void M4_Exit_EscapeShowsTheExitPanelAndExitEndsTheProgram()
    {
        // Escape only shows the panel; quitting waits for the Exit click.
        Run("load 0", "key Escape");
        Assert.True(Shown("ExitPanel"));
        Assert.False(Player.Quit);

        Run("click MenuManager.Exit");
        Assert.True(Player.Quit);
    }

    [Fact]
    public void M5_Links_AreOpened()
    {
        Run("load 0");
        Printed();

        Run("click MenuManager.PrivacyLink", "click MenuManager.FunctionForButton https://games.example/more");
        Assert.Equal(new[] { "link opened: https://studio-games.example/privacy-policy/", "link opened: https://games.example/more" }, Printed());
    }

    [Fact]
    public void M6_CustomAd_ShowsOneRandomAdTwoTimesInThree()
    {
        int shown = 0;
        // Each load shows at most one of Ads0–Ads2, and only together with CustomAdPanel. A chance
        // of two in three over 300 loads expects about 200, and the 150–250 range leaves room for
        // chance.
        for (int i = 0; i < 300; i++)
        {
            Run("load 0");
            int ads = Enumerable.Range(0, 3).Count(a => Shown("Ads" + a));
            Assert.Equal(Shown("CustomAdPanel") ? 1 : 0, ads);
            shown += ads;
        }
        Assert.InRange(shown, 150, 250);
        Printed();

        Run("click ShowCustomAd.CustomAdFunction https://ads.example/game");
        Assert.Equal(new[] { "link opened: https://ads.example/game" }, Printed());
    }

    [Fact]
    public void UnknownCommandOrObject_IsAnsweredInOneLine()
    {
        // Each bad command answers with one line and the run goes on; load 9 leaves scene 0
        // loaded.
        Run("load 0", "fly away", "show Nowhere", "click MenuManager.Nothing", "key Q", "load 9");
        Assert.Equal(new[] { "ad shown: top center banner", "unknown command: fly", "unknown object: Nowhere", "unknown: MenuManager.Nothing", "unknown key: Q", "unknown scene: 9" }, Printed());
        Assert.Equal(0, Player.Scene);
    }
}
