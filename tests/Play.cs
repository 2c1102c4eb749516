using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a player would: taps, keys and frames; reads what the game printed.</summary>
static class Play
{
    static StringWriter sOutput = new StringWriter();

    public static string Output => sOutput.ToString();

    public static void Level(int level, eEXTERNAL_Build_Type buildType = eEXTERNAL_Build_Type.Free)
    {
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
        PhonePlatform.VideoAdsFail = false;
        FentaNorConstants._GUILoad = FentaNorConstants._AdsLoaded = false;
        FentaNorConstants._FentaNorMenuLoadCount = 0;
        Release();
        GameScenes.Register(buildType);
        Host.Load(level);
        Host.Frames(2);
    }

    /// <summary>A new output, and no button or key held from a test before (the next frame sees them up).</summary>
    static void Release()
    {
        sOutput = new StringWriter();
        Console.SetOut(sOutput);
        for (int button = 0; button < 3; button++) Host.Mouse(0, 0, button, false);
        Host.Key(KeyCode.Space, false);
        Host.Key(KeyCode.Escape, false);
    }

    /// <summary>A scene of the test's own: its objects wake after it is built, as a loaded scene's do.</summary>
    public static void Scene(Action build)
    {
        Release();
        Host.ClearScenes();
        Host.RegisterScene("test", build);
        Host.Load(0);
        Host.Frame();
    }

    /// <summary>The left button goes down at one point, is held at another, then goes up.</summary>
    public static void Drag(float x0, float y0, float x1, float y1)
    {
        Host.Mouse(x0, y0, 0, true);
        Host.Frame();
        Host.Mouse(x1, y1, 0, true);
        Host.Frame();
        Host.Mouse(x1, y1, 0, false);
        Host.Frame();
    }

    public static void Seconds(float seconds) => Host.Frames((int)Math.Round(seconds / Host.FrameTime));

    public static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>Taps the middle of an item's texture.</summary>
    public static void Tap(string item)
    {
        Rect r = Find(item).GetComponent<GUITexture>().pixelInset;
        Host.Tap(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>Play on the home page, then the countdown to the run.</summary>
    public static void StartRun()
    {
        Tap("Play");
        Seconds(5.2f);
        Assert.Equal(StatusOfGame.gameState.RUNNING, StatusOfGame.instance.stateOfGame);
    }

    /// <summary>Runs until the first obstacle meets the cube (7.5 s into the run).</summary>
    public static void RunIntoObstacle()
    {
        StartRun();
        Seconds(7.5f);
    }

    /// <summary>The TestGameOver button during the countdown: the game over screen at once.</summary>
    public static void QuickGameOver()
    {
        Tap("Play");
        Host.Tap(50, Screen.height - 250);
        Host.Frame();
        Assert.NotNull(Find("GameOverScreen(Clone)"));
    }

    public static int Count(string text) => Output.Split(text).Length - 1;
}
