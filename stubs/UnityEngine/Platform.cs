// Part of the engine stand-in for Unity (not Unity itself): game time, screen size, the save
// folder, the device identifier, logging, JSON output and the network message info the game reads.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        // Seconds since the current scene loaded; each frame adds 1/60 s.
        public static float timeSinceLevelLoad => (float)(Engine.LevelFrames / 60.0);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        private static string dataPath;

        // Where the game saves; by default a folder "save" in the working directory.
        public static string persistentDataPath
        {
            get
            {
                string path = dataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(path);
                return path;
            }
            set
            {
                dataPath = value;
            }
        }
    }

    public static class SystemInfo
    {
        // The same on every run on one machine for one user.
        public static string deviceUniqueIdentifier { get; } = Convert.ToHexStringLower(
            SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)));
    }

    public static class Debug
    {
        private static readonly object gate = new object();

        public static void Log(object message) => Write(message?.ToString() ?? "Null");

        public static void LogError(object message) => Write("Error: " + (message?.ToString() ?? "Null"));

        private static void Write(string line)
        {
            lock (gate)
            {
                Console.Out.WriteLine(line);
            }
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public struct NetworkMessageInfo
    {
        public double timestamp { get; set; }
    }
}
