// The player does Unity's part for the game: it builds each scene's objects in code, runs frames,
// and turns typed commands into the taps, drags and button presses that the scene's scripts receive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Maps a typed command, lower-cased and without its trailing number, to its action, which gets
    /// that number or 0 if none was typed. Build replaces the whole map on every scene load, so a
    /// command of an earlier scene stops working once a new scene is built.
    /// </summary>
    static Dictionary<string, Action<int>> Commands;

    public static void Main()
    {
        Engine.Scenes = new[] { "Main Menu", "Tutorial", "Tutorial2", "Level1", "Level2" };
        Engine.Build = Build;
        // Reset on each call because tests call Main again in the same process, and a quit left
        // over from an earlier run would end the input loop before it starts.
        Engine.Quitting = false;
        Engine.Load("Main Menu");
        // A frame in which no time passes runs Start on each new script, and one Update, before
        // the first screen is printed.
        Engine.Frame(0);
        Console.WriteLine(Show());
        string line;
        // The loop ends when input runs out or when a script sets Engine.Quitting, for example
        // through Application.Quit.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    // Runs one command, then one frame in which no time passes, and returns what the screen shows.
    static string Run(string line)
    {
        // The lazy first group takes the command and the optional second group takes a number
        // after whitespace: "drag down 300" splits into "drag down" and 300, "wait" has no number
        // and gets 0, and "level1" stays whole because no space comes before its digit.
        var m = Regex.Match(line.Trim().ToLower(), @"^(.*?)(?:\s+(-?\d+))?$");
        // An unknown command only lists the known ones; it runs no frame.
        if (!Commands.TryGetValue(m.Groups[1].Value, out var command))
            return "Commands: " + string.Join(", ", Commands.Keys);
        command(m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0);
        // Running a frame here gives Start to the scripts of any scene the command loaded, and an
        // Update to every script, before the screen is read.
        Engine.Frame(0);
        return Show();
    }

    /// <summary>
    /// Lists the scene in brackets, then each active object that has Text components with all of
    /// its texts joined by commas, then every object whose name ends in "Column" with its x,y
    /// position whether active or not, all in creation order. An app card has two Texts, so it
    /// reads "Photos: Photos, Size: 250 MB".
    /// </summary>
    static string Show() => string.Join(" | ", new[] { "[" + Engine.Scene + "]" }
        .Concat(Engine.Objects.Where(g => g.activeSelf && g.GetComponent<Text>() != null)
            .Select(g => g.name + ": " + string.Join(", ", g.GetComponents<Text>().Select(t => t.text))))
        .Concat(Engine.Objects.Where(g => g.name.EndsWith("Column"))
            .Select(g => g.name + " at " + g.transform.position.x + "," + g.transform.position.y)));

    /// <summary>
    /// The active flag is set before the Text is added, so hidden labels such as the bubbles and
    /// lose screens start hidden. The Text is returned, and callers take its gameObject when a
    /// script wants the object.
    /// </summary>
    static Text Label(string name, string text = "", bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        var label = g.AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Only the name matters, because it is what AudioSource.Play prints.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Sets the pointer's height to y, with x always 0, and then sends begin, drag and end to the
    /// handle in that order, each with an empty event.
    /// </summary>
    static void Drag(GameObject handle, int y)
    {
        Input.mousePosition = new Vector3(0, y, 0);
        var pointer = new PointerEventData();
        handle.GetComponent<IBeginDragHandler>().OnBeginDrag(pointer);
        handle.GetComponent<IDragHandler>().OnDrag(pointer);
        handle.GetComponent<IEndDragHandler>().OnEndDrag(pointer);
    }

    /// <summary>
    /// Engine.Load clears the objects before calling this, so each scene is built from scratch.
    /// Every scene gets the UI object and the five base commands. "Tutorial" and "Tutorial2" share
    /// the tutorial branch, and every other scene name, here Level1 and Level2, gets the same level
    /// layout.
    /// </summary>
    static void Build(string scene)
    {
        var ui = new GameObject("UI").AddComponent<UIScript>();
        Commands = new Dictionary<string, Action<int>>
        {
            ["menu"] = _ => ui.Mainmenu(),
            ["level1"] = _ => ui.Level1(),
            ["level2"] = _ => ui.Level2(),
            ["restart"] = _ => ui.restart(),
            ["wait"] = seconds => { for (int i = 0; i < seconds * 10; i++) Engine.Frame(0.1f); },
        };
        if (scene == "Main Menu")
        {
            var music = new GameObject("Music").AddComponent<StartAudio>();
            music.MainBG = Clip("MainBG");
            music.source = music.gameObject.AddComponent<AudioSource>();
        }
        else if (scene.StartsWith("Tutorial"))
        {
            var tutorial = new GameObject("Tutorial").AddComponent<TutorialScript>();
            // True only for "Tutorial". Tutorial2 gets false, and the tests expect it to lead to
            // Level2 instead of Level1.
            tutorial.Level1 = scene == "Tutorial";
            tutorial.Ding = Clip("Ding");
            tutorial.Source = tutorial.gameObject.AddComponent<AudioSource>();
            // Seven hidden labels, Bubble1 to Bubble7, with texts "Tip 1" to "Tip 7", assigned in
            // that order to the script's seven bubble fields.
            var b = Enumerable.Range(1, 7).Select(i => Label("Bubble" + i, "Tip " + i, false).gameObject).ToArray();
            (tutorial.Bubble1, tutorial.Bubble2, tutorial.Bubble3, tutorial.Bubble4, tutorial.Bubble5, tutorial.Bubble6, tutorial.Bubble7) = (b[0], b[1], b[2], b[3], b[4], b[5], b[6]);
            // The click goes straight to the tutorial script, cast to IPointerClickHandler, with
            // an empty event.
            Commands["tap"] = _ => ((IPointerClickHandler)tutorial).OnPointerClick(new PointerEventData());
        }
        else
            BuildLevel();
    }

    static void BuildLevel()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        // Starting figures are 1000 MB of total space, 4 real apps and 2 fakes.
        manager.TotalSpace = 1000;
        manager.Real = 4;
        manager.Fakes = 2;
        manager.Space = Label("Space");
        manager.RealApps = Label("RealApps");
        // HDYD is the Winscreen object's own Text, so whatever rating the manager writes there is
        // shown under "Winscreen".
        manager.HDYD = Label("Winscreen", "", false);
        manager.Winscreen = manager.HDYD.gameObject;
        manager.Losescreen = Label("Losescreen", "You lose", false).gameObject;
        manager.source = manager.gameObject.AddComponent<AudioSource>();
        manager.VirusSound = Clip("VirusSound");
        manager.Important = Clip("Important");
        manager.WinningSound = Clip("WinningSound");

        var battery = new GameObject("Battery").AddComponent<BatteryTimer>();
        battery.Seconds = 100;
        battery.Percentage = 100;
        battery.BatteryLife = Label("BatteryLife");
        battery.Battery = Clip("Battery");
        battery.source = battery.gameObject.AddComponent<AudioSource>();
        battery.LosescreenBattery = Label("LosescreenBattery", "Battery died", false).gameObject;
        manager.Battery = battery.gameObject;

        var confirm = Label("Confirm", "Are you sure?").gameObject.AddComponent<ConfirmScript>();
        Commands["yes"] = _ => confirm.Yes();
        Commands["no"] = _ => confirm.No();

        // The sizes add up to 250+200+150+50+120+80+50 = 900, which the tests expect to see as
        // "Space: 900/1000MB".
        var apps = new[] { ("Photos", 250, "real"), ("Music", 200, "real"), ("Maps", 150, "real"), ("Mail", 50, "real"),
            ("Cleaner", 120, "fake"), ("Booster", 80, "fake"), ("Contacts", 50, "important") };
        foreach (var (name, size, kind) in apps)
        {
            // The "App" tag lets GameObject.FindGameObjectsWithTag("App") find these seven
            // objects.
            var app = new GameObject(name) { tag = "App" }.AddComponent<AppScript>();
            app.Name = name;
            app.SizeNumber = size;
            app.sizename = "MB";
            app.fake = kind == "fake";
            app.Title = app.gameObject.AddComponent<Text>();
            app.Size = app.gameObject.AddComponent<Text>();
            app.Icon = app.gameObject.AddComponent<Image>();
            app.IconImage = new Sprite { name = "IconImage" };
            app.Deletesound = Clip("Deletesound");
            app.source = app.gameObject.AddComponent<AudioSource>();
            app.GameManager = manager.gameObject;
            app.Losescreen = manager.Losescreen;
            app.Confirm = confirm.gameObject;
            // The kind picks the handler: "delete photos" calls Delete, "delete cleaner" calls
            // Fake, and "delete contacts" calls Important.
            Commands["delete " + name.ToLower()] = kind == "real" ? _ => app.Delete() : kind == "fake" ? _ => app.Fake() : _ => app.Important();
            // Reassigned on every pass, so the Contacts app, being last, is the one whose Q runs.
            Commands["quit"] = _ => app.Q();
        }

        var download = new GameObject("Download").AddComponent<DownloadScript>();
        download.GameManager = manager.gameObject;
        // The manager is told first and the download script second.
        Commands["download"] = _ => { manager.Download(); download.Download(); };

        // Both columns start at height 600. DragDown and DragUp share them, and both get the same
        // values, 600 and 200.
        var top = new GameObject("TopColumn");
        top.transform.position = new Vector3(100, 600, 0);
        var second = new GameObject("SecondColumn");
        second.transform.position = new Vector3(300, 600, 0);
        var down = new GameObject("DragDown").AddComponent<DragDown>();
        (down.TopColumn, down.SecondColumn, down.topnum, down.secondnum) = (top, second, 600, 200);
        var up = new GameObject("DragUp").AddComponent<DragUp>();
        (up.TopColumn, up.SecondColumn, up.topnum, up.secondnum) = (top, second, 600, 200);
        // The number typed after the command becomes the pointer height, so "drag down 300" drags
        // with y at 300.
        Commands["drag down"] = y => Drag(down.gameObject, y);
        Commands["drag up"] = y => Drag(up.gameObject, y);
    }
}
