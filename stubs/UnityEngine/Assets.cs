// Part of the engine stand-in for Unity (not Unity itself): the assets Resources loads: a sprite
// (only its size is kept), a text file and a sound clip (only its length is kept).
namespace UnityEngine
{
    public class Sprite : Object
    {
        internal Sprite(string name, int pixelWidth, int pixelHeight)
        {
            this.name = name;
            // 100 pixels make one world unit.
            bounds = new Bounds(Vector3.zero, new Vector3(pixelWidth / 100f, pixelHeight / 100f, 0f));
        }

        public Bounds bounds { get; }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        // Seconds.
        public float length { get; }
    }
}
