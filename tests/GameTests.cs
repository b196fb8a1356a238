/*
 * Each test builds a scene with Program's helpers, plays frames through the stub PlayerLoop, then
 * checks labels, active flags, PlayerPrefs and captured console lines. Every test class derives
 * from CleanState, so each test starts from empty prefs and an empty output buffer. Menu taps go
 * through Program.Touch, which plays 0.05 s and then sends the touch on a frame of its own.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share statics (PlayerPrefs, Application, LevelManager's), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for each test, so this constructor resets the shared statics before
/// every test.
/// </summary>
public abstract class CleanState
{
    readonly StringWriter output = new StringWriter();

    protected CleanState()
    {
        PlayerPrefs.DeleteAll();
        // The stub Application, the ads stub and Debug.Log all write to Console, so the tests
        // assert on messages through Output. Because the redirect is global, tests must not run in
        // parallel.
        Console.SetOut(output);
        // A static on r_reklamiste is cleared so a value set in one test doesn't carry into the
        // next.
        r_reklamiste.reklamObjesi = null;
    }

    protected string Output => output.ToString();
}

public class LevelTests : CleanState
{
    [Theory]
    [InlineData(false, "Task: Park in the parking zone")]
    [InlineData(true, "Task: Attach the trailer")]
    public void StartShowsTheTaskAndCopiesTheTrailerRule(bool trailer, string task)
    {
        // These three statics are preset to the opposite of what Start should leave, so the
        // asserts show that Start wrote them.
        Application.targetFrameRate = 0;
        LevelManager.gameEnded = true;
        LevelManager.requireTrailerToWin = !trailer;
        LevelManager level = Program.Level("Level_1", 30, trailer);
        // A zero-length frame runs Start and Update without moving the clock.
        PlayerLoop.Frame(0);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(task, level.GUITask.text);
        Assert.Equal(trailer, LevelManager.requireTrailerToWin);
        Assert.False(LevelManager.gameEnded);
    }

    [Fact]
    public void ClockCountsDownOnceASecondThenTimesOut()
    {
        // Traced: the clock starts at 3 and reads "1" after two seconds of frames. The third
        // second brings it to zero and the level times out.
        LevelManager level = Program.Level("Level_1", 3, false);
        PlayerLoop.Play(2);
        Assert.Equal("1", level.TimerLabel.text);
        Assert.True(level.GUIGameControls.active);
        Assert.False(level.GUIResults.active);
        PlayerLoop.Play(1);
        Assert.Equal("Time Out!", level.resultLabel.text);
        Assert.True(level.GUIResults.active);
        Assert.False(level.GUIGameControls.active);
        Assert.False(level.GUIButtonNextLevel.active);
        Assert.True(LevelManager.gameEnded);
    }

    [Fact]
    public void ClockStartingAtZeroEndsOnTheFirstTick()
    {
        // Starting at 0, the first tick already shows "-1" before the timeout result.
        LevelManager level = Program.Level("Level_1", 0, false);
        PlayerLoop.Play(3);
        Assert.Equal("-1", level.TimerLabel.text);
        Assert.Equal("Time Out!", level.resultLabel.text);
    }

    /// <summary>
    /// Program.Level sets timeFor3Stars to 20 and timeFor2Stars to 10, so 25, 15 and 5 seconds left
    /// fall clearly into three, two and one stars.
    /// </summary>
    [Theory]
    [InlineData(25, "3", "Excellent!")]
    [InlineData(15, "2", "Good job!")]
    [InlineData(5, "1", "Could be better..")]
    public void WinRatesTheTimeLeftAndUnlocksTheNextLevel(int timeLeft, string stars, string message)
    {
        // The level number 5 comes from the scene name, which is why the keys are level5star and
        // level6.
        LevelManager level = Program.Level("Level_5", timeLeft, false);
        PlayerLoop.Frame(0);
        level.Win();
        Assert.Equal(stars, PlayerPrefs.GetString("level5star"));
        Assert.Equal("Stars_" + stars, level.starsResult.texture.name);
        Assert.Equal(message, level.resultLabel.text);
        Assert.Equal("unlocked", PlayerPrefs.GetString("level6"));
        Assert.Equal(6, LevelManager.nextLevel);
        Assert.True(level.GUIResults.active && level.GUIButtonNextLevel.active);
        Assert.False(level.tpause.active || level.tcamera.active);
        // Two more seconds leave time unchanged, showing that a win stops the clock.
        PlayerLoop.Play(2);
        Assert.Equal(timeLeft, level.time);
    }

    [Fact]
    public void WinOnTheLastLevelUnlocksNothing()
    {
        // 27 equals GameManager.totalLevels. level28 reads "" because GetString returns "" for a
        // missing key.
        LevelManager level = Program.Level("Level_27", 25, false);
        PlayerLoop.Frame(0);
        level.Win();
        Assert.Equal("Congratulations! You've unlocked all levels", level.resultLabel.text);
        Assert.False(level.GUIButtonNextLevel.active);
        Assert.Equal("3", PlayerPrefs.GetString("level27star"));
        Assert.Equal("", PlayerPrefs.GetString("level28"));
    }

    [Fact]
    public void WinInASceneWithNoLevelNumberThrows()
    {
        // A scene name without a number after an underscore leaves no level number, and Win is
        // expected to throw.
        LevelManager level = Program.Level("Level", 25, false);
        PlayerLoop.Frame(0);
        Assert.Throws<IndexOutOfRangeException>(level.Win);
    }

    [Fact]
    public void GameOverShowsTheReasonAndHidesNext()
    {
        LevelManager level = Program.Level("Level_5", 30, false);
        PlayerLoop.Frame(0);
        level.GameOver("Crashed");
        Assert.Equal("Crashed", level.resultLabel.text);
        Assert.True(level.GUIResults.active);
        Assert.False(level.GUIButtonNextLevel.active || level.tpause.active || level.tcamera.active);
        Assert.True(LevelManager.gameEnded);
        PlayerLoop.Play(2);
        Assert.Equal(30, level.time);
    }

    [Fact]
    public void StopClockHoldsTheTimeAndStartClockGoesOn()
    {
        // Traced: 30 becomes 28 after 2 s, holds through a 5 s pause, then reaches 25 after 3 s
        // more.
        LevelManager level = Program.Level("Level_5", 30, false);
        PlayerLoop.Play(2);
        level.StopClock();
        PlayerLoop.Play(5);
        Assert.Equal(28, level.time);
        level.StartClock();
        PlayerLoop.Play(3);
        Assert.Equal("25", level.TimerLabel.text);
    }
}

public class MenuTests : CleanState
{
    /// <summary>
    /// Buttons sit at x 40 to 240 with bottoms at 500, 400, 300 and 200, each 80 tall. A touch at x
    /// 60, y 540 therefore lands only on img_start, 440 only on img_free, and so on.
    /// </summary>
    [Theory]
    [InlineData(540, "Application: loaded scene main_menu")]
    [InlineData(440, "Application: opened market://details?id=com.example.freegame")]
    [InlineData(340, "Application: opened https://play.google.com/store/apps/developer?id=ExampleStudio")]
    [InlineData(240, "Application: quit")]
    public void StartScreenButtonsDoTheirActions(float y, string action)
    {
        (anasayfa menu, tanitim _) = Program.Menu(true);
        Program.Touch(60, y, TouchPhase.Began);
        Assert.Equal(action, Output.Trim());
        // Only the start button is expected to show the banner.
        Assert.Equal(y == 540, menu.banergizle.active);
    }

    /// <summary>
    /// A desktop platform and a Moved touch must each give no action and no output.
    /// </summary>
    [Theory]
    [InlineData(false, TouchPhase.Began)]
    [InlineData(true, TouchPhase.Moved)]
    public void StartScreenIgnoresDesktopAndMovedTouches(bool android, TouchPhase phase)
    {
        (anasayfa menu, tanitim _) = Program.Menu(android);
        Program.Touch(60, 540, phase);
        Assert.Equal("", Output);
        Assert.False(menu.banergizle.active);
    }

    [Fact]
    public void PromoStartSizesTheOverlayAndHidesTheMenu()
    {
        (anasayfa _, tanitim promo) = Program.Menu(true);
        PlayerLoop.Frame(0);
        Rect inset = promo.tanitimTexture.pixelInset;
        // 130 + 1020 + 130 = 1280, so the overlay is centred horizontally on the stub's 1280-wide
        // screen.
        Assert.Equal((130f, 50f, 1020f, 600f), (inset.x, inset.y, inset.width, inset.height));
        Assert.Equal((130f, 50f), (promo.dokunTexture.pixelInset.x, promo.dokunTexture.pixelInset.y));
        Assert.False(promo.elemanlar.active);
    }

    [Fact]
    public void PromoTapHidesItAndOpensItsStorePageOnce()
    {
        (anasayfa _, tanitim promo) = Program.Menu(true);
        Program.Touch(500, 300, TouchPhase.Began);
        // The second tap is expected to open nothing more, so exactly one store line appears.
        Program.Touch(500, 300, TouchPhase.Began);
        Assert.Equal("Application: opened market://details?id=com.example.promotedgame", Output.Trim());
        Assert.False(promo.tanitimTexture.enabled || promo.dokunTexture.enabled);
        Assert.True(promo.elemanlar.active);
    }

    [Fact]
    public void PromoCloseButtonHidesItWithoutOpeningAPage()
    {
        (anasayfa _, tanitim promo) = Program.Menu(true);
        // GUI.Button measures y from the top, so this touch is tested at 720 - 600 = 120 from the
        // top, where the close button is drawn.
        Program.Touch(1100, 600, TouchPhase.Began);
        Assert.Equal("", Output);
        Assert.False(promo.tanitimTexture.enabled || promo.dokunTexture.enabled);
        Assert.True(promo.elemanlar.active);
    }

    [Fact]
    public void PromoTapDoesNothingOnceTheKeyIsSavedAsZero()
    {
        // With this key saved as 0 beforehand, a tap must leave the overlay shown and the menu
        // hidden.
        PlayerPrefs.SetInt("grgr42", 0);
        (anasayfa _, tanitim promo) = Program.Menu(true);
        Program.Touch(500, 300, TouchPhase.Began);
        Assert.Equal("", Output);
        Assert.True(promo.tanitimTexture.enabled);
        Assert.False(promo.elemanlar.active);
    }
}

public class AdTests : CleanState
{
    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void InterstitialIsShownOnlyAtTheListedCounts(int count, bool shown)
    {
        // Program.Ads saves the count under "carpmak" before the ad scripts wake. Counts 2 and 3
        // sit on either side of the show rule.
        Program.Ads(count);
        PlayerLoop.Play(0.1);
        Assert.Equal(shown, Output.Contains("Ads: interstitial requested for"));
        Assert.Equal(shown, Output.Contains("Ads: interstitial shown for"));
    }
}
