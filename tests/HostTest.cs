using System;
using System.IO;
using CnControls;
using UnityEngine;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host in the main menu, with the state that outlives scenes reset.</summary>
public abstract class HostTest
{
    protected readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        _Constants.level = 1;
        _Constants.ModeSelected = 0;
        _Constants.survivalMode = _Constants.once = _Constants.GameFailed = _Constants.timeUp = _Constants.regenerateEnemy = false;
        Time.time = 0f;
        Time.timeScale = AudioListener.volume = 1f;
        AdsManager.instance.rewardedVideoAvailable = false;
        CnInputManager.axes.Clear();
        Engine.quit = false;
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Host.Start();
    }

    protected static void Run(string commands)
    {
        foreach (var line in commands.Split('\n')) Host.Execute(line);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    // as the level selection leaves it
    protected static void Play(int mode, int level)
    {
        _Constants.ModeSelected = mode;
        _Constants.level = level;
        Run("load GamePlay\nwait 0.1");
    }

    protected static float HitPoints => Get<FPSPlayer>("FPS Player").hitPoints;
}
