/*
 * Runs the whole player in-process for each test: console output, error and input are redirected,
 * the commands go in as input lines, and the printed log is searched. Engine keeps its scene and
 * objects in static fields, so tests run one at a time, and Find reads the objects left over from
 * the last Play call. Level reaches Level1 through the tutorial first, and Screen takes the last
 * printed line, which is the screen after the final command.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types commands into the player as a user does and reads what it prints.
public class GameTests
{
    /// <summary>
    /// Main returns only when input runs out or something quits, so the log holds every screen
    /// printed on the way. The error stream goes to the same log, so Debug.Log lines are searched
    /// too.
    /// </summary>
    static string Play(params string[] commands)
    {
        var log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Player.Main();
        return log.ToString();
    }

    /// <summary>
    /// Eight taps take the tutorial through its seven bubbles to Level1, which
    /// TutorialShowsSevenBubblesThenLoadsLevel1 checks on its own.
    /// </summary>
    static string Level(params string[] commands) => Play(new[] { "level1" }.Concat(Enumerable.Repeat("tap", 8)).Concat(commands).ToArray());
    /// <summary>
    /// The trailing newline is trimmed first, so the last line is the final screen and not an empty
    /// string.
    /// </summary>
    static string Screen(string log) => log.TrimEnd().Split('\n').Last();
    /// <summary>
    /// The text is escaped, so dots and brackets in it count literally.
    /// </summary>
    static int Count(string log, string text) => Regex.Matches(log, Regex.Escape(text)).Count;
    /// <summary>
    /// Returns the first match in creation order, and throws if no object has a T.
    /// </summary>
    static T Find<T>() => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    [Fact]
    public void MainMenuPlaysMusic() => Assert.StartsWith("Playing MainBG", Play());

    [Fact]
    public void MenuButtonsLoadTheirScenes() =>
        Assert.Matches(@"\[Tutorial\][\s\S]*\[Main Menu\][\s\S]*\[Tutorial2\]", Play("level1", "menu", "level2"));

    [Fact]
    public void RestartReloadsTheLevel()
    {
        var screen = Screen(Level("delete photos", "restart"));
        Assert.StartsWith("[Level1]", screen);
        Assert.Contains("RealApps: 4/4 ", screen);
        Assert.Contains("Photos: Photos", screen);
    }

    [Fact]
    public void TutorialShowsSevenBubblesThenLoadsLevel1()
    {
        var log = Level();
        Assert.Equal(7, Count(log, "Playing Ding"));
        Assert.Contains("Bubble7: Tip 7", log);
        Assert.StartsWith("[Level1]", Screen(log));
    }

    [Fact]
    public void SecondTutorialLoadsLevel2() =>
        Assert.StartsWith("[Level2]", Screen(Play(new[] { "level2" }.Concat(Enumerable.Repeat("tap", 8)).ToArray())));

    [Fact]
    public void AppCardsShowNameSizeIconAndSound()
    {
        Assert.Contains("Photos: Photos, Size: 250 MB", Screen(Level()));
        var photos = Engine.Objects.First(g => g.name == "Photos").GetComponent<AppScript>();
        Assert.Same(photos.IconImage, photos.Icon.sprite);
        Assert.Same(photos.Deletesound, photos.source.clip);
    }

    [Fact]
    public void LevelShowsSpaceRealAppsAndRating()
    {
        var screen = Screen(Level());
        Assert.Contains("Space: 900/1000MB", screen);
        Assert.Contains("RealApps: 4/4", screen);
        Assert.Equal("Man I suck...", Find<GameManager>().HDYD.text);
    }

    [Fact]
    public void DeletingARealAppFreesItsSpace()
    {
        var log = Level("delete photos");
        Assert.Contains("Playing Deletesound", log);
        // 900 MB used minus Photos' 250 leaves 650.
        Assert.Contains("Space: 650/1000MB | RealApps: 3/4", Screen(log));
        Assert.DoesNotContain("Photos:", Screen(log));
    }

    [Fact]
    public void DeletingAFakeAppFreesItsSpace()
    {
        // 900 minus the Cleaner's 120 leaves 780, and the fakes count drops from 2 to 1.
        Assert.Contains("Space: 780/1000MB | RealApps: 4/4", Screen(Level("delete cleaner")));
        Assert.Equal(1, Find<GameManager>().Fakes);
    }

    [Fact]
    public void DeletingAnImportantAppLoses() =>
        Assert.Contains("Losescreen: You lose", Screen(Level("delete contacts")));

    [Fact]
    public void DownloadWinsWithNoVirusLeftAndLosesWithOne()
    {
        var log = Level("delete cleaner", "delete booster", "download");
        Assert.Contains("Playing WinningSound", log);
        Assert.Contains("Winscreen: Hey...That's pretty good", Screen(log));
        Assert.True(Find<BatteryTimer>().GameOver);
        // A second Level call starts a new run, so Find now returns the new run's battery.
        log = Level("delete cleaner", "download");
        Assert.Contains("Playing VirusSound", log);
        Assert.Contains("Losescreen: You lose", Screen(log));
        Assert.True(Find<BatteryTimer>().GameOver);
    }

    [Theory]
    [InlineData("Meh...it's ok", "photos", "music")]
    [InlineData("Could have done better", "photos", "music", "maps")]
    [InlineData("Man I suck...", "photos", "music", "maps", "mail")]
    public void DownloadRatesTheRealAppsKept(string rating, params string[] deleted) =>
        Assert.Contains("Winscreen: " + rating, Screen(Level(deleted.Select(n => "delete " + n).Concat(new[] { "delete cleaner", "delete booster", "download" }).ToArray())));

    [Fact]
    public void DownloadMessageUsesTheFakesCountedAtStart() =>
        Assert.Contains("Mission Failed  You left a virus", Level("delete cleaner", "delete booster", "download"));

    [Fact]
    public void BatteryRunsDownThenLosesWithOneSound()
    {
        Level("wait 5");
        // Fifty frames of 0.1 s on a 100-second battery take it from 100 down to 95.
        Assert.Equal(95, Find<BatteryTimer>().Percentage);
        var log = Level("wait 102");
        Assert.Contains("LosescreenBattery: Battery died", Screen(log));
        Assert.Equal(1, Count(log, "Playing Battery"));
        var old = Find<BatteryTimer>();
        // A second battery with half the time is added outside the player. Its Start runs on the
        // first frame below, and 520 frames of 0.1 s, or 52 s, are enough to empty it.
        var battery = new GameObject("Battery50").AddComponent<BatteryTimer>();
        (battery.Seconds, battery.Percentage, battery.BatteryLife, battery.source, battery.LosescreenBattery) = (50, 100, old.BatteryLife, old.source, old.LosescreenBattery);
        for (int i = 0; i < 520; i++) Engine.Frame(0.1f);
        Assert.Equal(0, battery.Percentage);
    }

    [Fact]
    public void BatteryDoesNotLoseOnceTheGameIsOver()
    {
        // The win ends the game, so 101 seconds later the battery must neither show its lose
        // screen nor play its sound.
        var log = Level("delete cleaner", "delete booster", "download", "wait 101");
        Assert.DoesNotContain("LosescreenBattery", log);
        Assert.DoesNotContain("Playing Battery", log);
    }

    [Fact]
    public void ConfirmYesAndNoHideTheDialog()
    {
        Assert.DoesNotContain("Confirm:", Screen(Level("yes")));
        Assert.True(Find<ConfirmScript>().ok);
        Assert.DoesNotContain("Confirm:", Screen(Level("yes", "no")));
        Assert.False(Find<ConfirmScript>().ok);
    }

    [Fact]
    public void DragDownMovesColumnsWithinTheirBounds()
    {
        // Dragging to 300 moves the second column there. Dragging to 100 is expected to stop at
        // 200, the lower bound given to both drag scripts.
        Assert.EndsWith("TopColumn at 100,600 | SecondColumn at 300,300", Screen(Level("drag down 300")));
        Assert.EndsWith("TopColumn at 100,600 | SecondColumn at 300,200", Screen(Level("drag down 100")));
    }

    [Fact]
    public void DragUpSlidesColumnsBackUp() =>
        Assert.EndsWith("TopColumn at 100,650 | SecondColumn at 300,550", Screen(Level("drag up 300", "wait 1")));

    [Fact]
    public void QuitEndsThePlayer() => Assert.StartsWith("[Level1]", Screen(Level("quit", "menu")));
}
