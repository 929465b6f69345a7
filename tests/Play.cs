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
    public static void Boot(string scene = "MainMenu", int level = 1, int unlocked = 1)
    {
        Scenes.Register();
        Engine.Reset();
        foreach (FieldInfo field in typeof(Event).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Event e = (Event)field.GetValue(null);
            e.isHanddle = false;
            e.type = 0;
        }
        UnityEngine.Random.InitState(1);
        Map.listCoinEnem.Clear();
        GM.timeFreeze = 0;
        string save = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        Data.LoadData();
        GM.numberLevelUnlock = unlocked;
        Data.SaveData(false);
        GM.currentLevel = level;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Runs frames until the condition holds; false when it did not within the limit.
    /// </summary>
    public static bool Until(Func<bool> condition, int frames = 3600)
    {
        for (int i = 0; i < frames && !condition(); i++)
            Engine.Frame();
        return condition();
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects().Find(o => o.name == name);
    }

    public static GameObject FindSprite(string sprite)
    {
        return Engine.Objects().Find(o => o.GetComponent<SpriteRenderer>() != null && o.GetComponent<SpriteRenderer>().sprite != null && o.GetComponent<SpriteRenderer>().sprite.name == sprite);
    }

    public static void TapOn(GameObject obj)
    {
        Tap(obj.GetComponent<SpriteRenderer>().bounds.center);
    }

    /// <summary>
    /// Taps every zombie on screen once, then lets a few frames pass.
    /// </summary>
    public static void TapZombies()
    {
        foreach (GameObject obj in Engine.Objects())
            if (obj.name.StartsWith("enemy") && obj != null && Mathf.Abs(obj.transform.position.x) < GM.width / 2)
                Tap(obj.transform.position);
        Frames(5);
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
