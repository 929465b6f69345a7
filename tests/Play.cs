using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game keeps its state in static fields, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does: the host's scenes, a fresh save folder, frames and touches.
/// </summary>
public static class Play
{
    /// <summary>
    /// Starts over: no objects, no raised events, an empty save folder, then loads the scene.
    /// </summary>
    public static void Boot(string scene = "MainMenu")
    {
        Scenes.Register();
        Engine.Reset();
        foreach (FieldInfo field in typeof(Event).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Event e = (Event)field.GetValue(null);
            e.isHanddle = false;
            e.type = 0;
        }
        Map.listCoinEnem.Clear();
        GM.timeFreeze = 0;
        string save = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        Data.LoadData();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>
    /// A touch at a world point: Began on one frame, Ended on the next.
    /// </summary>
    public static void Tap(Vector3 world)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(world);
        Engine.Frame(new Touch[] { Touch(screen, TouchPhase.Began) });
        Engine.Frame(new Touch[] { Touch(screen, TouchPhase.Ended) });
    }

    public static void Key(KeyCode key)
    {
        Engine.Frame(null, key);
        Engine.Frame();
    }

    public static Touch Touch(Vector3 screen, TouchPhase phase)
    {
        Touch touch = new Touch();
        touch.position = new Vector2(screen.x, screen.y);
        touch.phase = phase;
        return touch;
    }
}
