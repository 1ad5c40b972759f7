using System;
using System.IO;
using System.Reflection;
using Example;
using TorviMex.Racing;
using UnityEngine;
using VELVADOR.NFS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the program: empty PlayerPrefs, fresh assets, the scenes of
/// the example host registered.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        AudioListener.volume = 1f;
        typeof(MainMenu).GetField("NewSession", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Scenes.Register();
    }

    protected static RaceGameDatabase Database
    {
        get { return (RaceGameDatabase)Resources.Load("RaceGameDatabase"); }
    }

    protected static T Find<T>(string objectName) where T : class
    {
        return Engine.FindObject(objectName).GetComponent<T>();
    }

    protected static string Text(string objectName)
    {
        return Find<UnityEngine.UI.Text>(objectName).text;
    }

    protected static void StartMenu()
    {
        Application.LoadLevel("Menu2");
        Engine.Frame(Engine.FrameStep);
    }

    /// <summary>
    /// From the menu: level 0 of map 0, car 0, play, and the loading wait.
    /// </summary>
    protected static void StartRace()
    {
        StartMenu();
        Find<LevelSelect>("LevelSelect0").ChooseLevel(0);
        Find<GaragePanel>("GaragePanel").ChooseCar(0);
        Find<MainMenu>("MainMenu").PlayLevel();
        Engine.Run(1.1f);
    }

    protected static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }

        return log.ToString();
    }
}
