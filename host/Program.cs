/*
 * Picks an optional save directory, registers the built scenes and loads the main menu, then
 * replays commands from standard input as frames until "quit" or the end of input. Each command
 * turns into a fixed run of Engine.Frame calls that carry touches or a key, or it prints a text
 * listing of the visible sprites. A command that fails to parse prints "? " and the line, and the
 * loop moves on to the next one.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does what the Unity player does for this game and no more. It registers the scenes,
/// loads the main menu and runs frames only when told, reading one command a line from standard
/// input: wait N, tap X Y, drag X1 Y1 X2 Y2, hold X Y N, key K, dump, quit. Screen pixels have y
/// up from the bottom, as Unity's.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
        // A --save argument overrides GAME_SAVE_DIR, and the last one given wins; a trailing
        // --save with no value is skipped by the loop bound.
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--save")
                save = args[i + 1];
        if (!string.IsNullOrEmpty(save))
        {
            // The directory is created before persistentDataPath is pointed at it.
            System.IO.Directory.CreateDirectory(save);
            Application.persistentDataPath = save;
        }
        Scenes.Register();
        Engine.SceneLoading += name => Console.WriteLine("[scene] " + name);
        SceneManager.LoadScene("MainMenu");
        // One frame runs before any input is read, so the menu has been stepped once before the
        // first command.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines are skipped, and so are lines whose first word starts with #.
            if (word.Length == 0 || word[0].StartsWith("#"))
                continue;
            if (word[0] == "quit")
                break;
            try
            {
                Run(word);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // Only parse, index and argument errors end up here: "tap 10" has no y, so it
                // prints "? tap 10", and an unknown key name does the same; any other exception
                // ends the program.
                Console.WriteLine("? " + line);
            }
        }
        return 0;
    }

    private static void Run(string[] word)
    {
        switch (word[0])
        {
            case "wait":
                // A count of zero or less runs no frames.
                for (int i = Number(word[1]); i > 0; i--)
                    Engine.Frame();
                break;
            case "tap":
                Engine.Frame(Touches(word[1], word[2], TouchPhase.Began));
                Engine.Frame(Touches(word[1], word[2], TouchPhase.Ended));
                break;
            case "drag":
                Engine.Frame(Touches(word[1], word[2], TouchPhase.Began));
                // The drag takes six frames: Began at the start, four Moved at 1/5 to 4/5 of the
                // way, then Ended at the end. For example, drag 0 0 100 50 moves through 20 10, 40
                // 20, 60 30 and 80 40. The interpolation uses the ends as truncated by Number.
                float x1 = Number(word[1]), y1 = Number(word[2]), x2 = Number(word[3]), y2 = Number(word[4]);
                for (int i = 1; i <= 4; i++)
                    Engine.Frame(Touches((x1 + (x2 - x1) * i / 5).ToString(CultureInfo.InvariantCulture), (y1 + (y2 - y1) * i / 5).ToString(CultureInfo.InvariantCulture), TouchPhase.Moved));
                Engine.Frame(Touches(word[3], word[4], TouchPhase.Ended));
                break;
            case "hold":
                Engine.Frame(Touches(word[1], word[2], TouchPhase.Began));
                // "hold X Y N" takes N + 2 frames: Began, N Stationary, Ended.
                for (int i = Number(word[3]); i > 0; i--)
                    Engine.Frame(Touches(word[1], word[2], TouchPhase.Stationary));
                Engine.Frame(Touches(word[1], word[2], TouchPhase.Ended));
                break;
            case "key":
                // The key name is parsed without regard to case; the frame after it carries no
                // key.
                Engine.Frame(null, Enum.Parse<KeyCode>(word[1], true));
                Engine.Frame();
                break;
            case "dump":
                Dump();
                break;
            default:
                throw new FormatException();
        }
    }

    private static int Number(string text)
    {
        // Parses as a float, then truncates toward zero, so "2.9" gives 2 and "-1.5" gives -1; the
        // invariant culture keeps the decimal point a dot.
        return (int)float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static Touch[] Touches(string x, string y, TouchPhase phase)
    {
        Touch touch = new Touch();
        touch.position = new Vector2(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture));
        touch.phase = phase;
        return new Touch[] { touch };
    }

    /// <summary>
    /// Stands in for the renderer: each live sprite with its centre and size in screen pixels.
    /// </summary>
    private static void Dump()
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0} time {1:0.00}", Engine.SceneName, Time.timeSinceLevelLoad));
        // Pixels per world unit: the orthographic size is half the visible height, so at 720
        // pixels and a size of 5, one unit is 72 pixels.
        float pixels = Screen.height / (2f * Camera.main.orthographicSize);
        foreach (GameObject obj in Engine.Objects())
        {
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            // Objects with no sprite, such as the camera, are left out of the listing.
            if (renderer == null || renderer.sprite == null)
                continue;
            Vector3 centre = Camera.main.WorldToScreenPoint(renderer.bounds.center);
            Vector3 size = renderer.bounds.size * pixels;
            // Positions and sizes are rounded to whole pixels, and alpha to two decimals.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1}] at {2:0} {3:0} size {4:0} {5:0} alpha {6:0.00}",
                obj.name, renderer.sprite.name, centre.x, centre.y, size.x, size.y, renderer.color.a));
        }
    }
}
