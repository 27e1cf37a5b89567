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
    static string Play(params string[] commands)
    {
        var log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Player.Main();
        return log.ToString();
    }

    static string Level(params string[] commands) => Play(new[] { "level1" }.Concat(Enumerable.Repeat("tap", 8)).Concat(commands).ToArray());
    static string Screen(string log) => log.TrimEnd().Split('\n').Last();
    static int Count(string log, string text) => Regex.Matches(log, Regex.Escape(text)).Count;
    static T Find<T>() => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    [Fact]
    public void MainMenuPlaysMusic() => Assert.StartsWith("Playing MainBG", Play());

    [Fact]
    public void DragDownMovesColumnsWithinTheirBounds()
    {
        Assert.EndsWith("TopColumn at 100,600 | SecondColumn at 300,300", Screen(Level("drag down 300")));
        Assert.EndsWith("TopColumn at 100,600 | SecondColumn at 300,200", Screen(Level("drag down 100")));
    }
}
