// Part of the engine stand-in for Unity (not Unity itself): the sprite drawn by an object (nothing
// is drawn here) and the world box it covers under the object's scale and rotation.
using System;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        // The axis-aligned box around the turned, scaled sprite, centred on the object's position.
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 size = sprite == null ? Vector3.zero : sprite.bounds.size;
                double ex = Math.Abs(size.x * t.localScale.x) / 2;
                double ey = Math.Abs(size.y * t.localScale.y) / 2;
                double[] m = t.localRotation.Matrix();
                Vector3 extents = new Vector3(
                    (float)(Math.Abs(m[0]) * ex + Math.Abs(m[1]) * ey),
                    (float)(Math.Abs(m[3]) * ex + Math.Abs(m[4]) * ey),
                    (float)(Math.Abs(m[6]) * ex + Math.Abs(m[7]) * ey));
                return new Bounds(t.position, extents * 2f);
            }
        }
    }

    public struct Bounds
    {
        internal Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; }
        public Vector3 size { get; }
    }
}
