using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void MainMenuPlaysMusic()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Engine.Scenes = new[] { "Main Menu" };
        Engine.Build = scene =>
        {
            var music = new GameObject("Music").AddComponent<StartAudio>();
            music.MainBG = new AudioClip { name = "MainBG" };
            music.source = music.gameObject.AddComponent<AudioSource>();
        };
        Engine.Load("Main Menu");
        Engine.Frame(0);
        Assert.Equal("Playing MainBG", output.ToString().Trim());
    }
}
