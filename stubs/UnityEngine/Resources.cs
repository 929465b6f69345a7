// Part of the engine stand-in for Unity (not Unity itself): loads assets from the folder named
// Resources beside the running program. A path has forward slashes and no extension: sprites come
// from .png files, text from .txt, sound clips from .wav and placeholder prefabs from .prefab.
// Each file is loaded once and shared, until the loaded asset is destroyed.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Resources
    {
        // The order in which an untyped Load tries the extensions, and the asset each one gives.
        private static readonly (string Extension, Type Kind)[] kinds =
        {
            (".wav", typeof(AudioClip)),
            (".prefab", typeof(GameObject)),
            (".png", typeof(Sprite)),
            (".txt", typeof(TextAsset)),
        };

        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly object gate = new object();

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // Every asset of the type below a folder, subfolders included, ordered by path with numbers
        // compared by value; or the one asset the path names when it is not a folder.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> found = new List<T>();
            string folder = Path.Combine(Root, path.Trim('/'));
            if (Directory.Exists(folder))
            {
                List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
                for (int i = 0; i < files.Count; i++)
                {
                    files[i] = Path.GetRelativePath(folder, files[i]).Replace('\\', '/');
                }
                // Runs of digits compare by value: "2" sorts before "10".
                files.Sort((a, b) =>
                {
                    int order = string.CompareOrdinal(NumberKey(a), NumberKey(b));
                    return order != 0 ? order : string.CompareOrdinal(a, b);
                });
                foreach (string file in files)
                {
                    foreach ((string extension, Type kind) in kinds)
                    {
                        if (typeof(T).IsAssignableFrom(kind) && file.EndsWith(extension, StringComparison.Ordinal))
                        {
                            found.Add((T)LoadFile(Path.Combine(folder, file), kind));
                        }
                    }
                }
            }
            else if (Load<T>(path) is T single)
            {
                found.Add(single);
            }
            return found.ToArray();
        }

        private static Object Load(string path, Type type)
        {
            foreach ((string extension, Type kind) in kinds)
            {
                string file = Path.Combine(Root, path + extension);
                if (type.IsAssignableFrom(kind) && File.Exists(file))
                {
                    return LoadFile(file, kind);
                }
            }
            return null;
        }

        private static Object LoadFile(string file, Type kind)
        {
            lock (gate)
            {
                if (cache.TryGetValue(file, out Object cached) && cached != null)
                {
                    return cached;
                }
                string name = Path.GetFileNameWithoutExtension(file);
                Object asset;
                if (kind == typeof(Sprite))
                {
                    // The PNG header holds the width and height, big-endian, at bytes 16 to 23.
                    byte[] header = new byte[24];
                    using (FileStream stream = File.OpenRead(file))
                    {
                        stream.ReadAtLeast(header, header.Length, false);
                    }
                    asset = new Sprite(name, BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
                }
                else if (kind == typeof(TextAsset))
                {
                    asset = new TextAsset(name, File.ReadAllBytes(file));
                }
                else if (kind == typeof(AudioClip))
                {
                    asset = new AudioClip(name, WavLength(File.ReadAllBytes(file)));
                }
                else
                {
                    asset = new GameObject(name, false);
                }
                cache[file] = asset;
                return asset;
            }
        }

        private static string NumberKey(string path) => Regex.Replace(path, "[0-9]+", m => m.Value.PadLeft(12, '0'));

        // Seconds of sound in a WAV file: the data chunk's size over the format chunk's byte rate.
        private static float WavLength(byte[] wav)
        {
            long byteRate = 0;
            long dataSize = 0;
            int pos = 12;
            while (pos + 8 <= wav.Length)
            {
                string id = Encoding.ASCII.GetString(wav, pos, 4);
                long size = BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(pos + 4));
                if (id == "fmt " && pos + 20 <= wav.Length)
                {
                    byteRate = BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(pos + 16));
                }
                else if (id == "data")
                {
                    dataSize = size;
                }
                pos += (int)Math.Min(int.MaxValue - 16, 8 + size + (size & 1));
            }
            return byteRate > 0 ? (float)((double)dataSize / byteRate) : 0f;
        }
    }
}
