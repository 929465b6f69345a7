// Part of the engine stand-in for Unity (not Unity itself): the base of scene objects and assets.
// Destroy takes effect at once, and a destroyed object compares equal to null, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool IsAlive => !destroyed;

        public static void Destroy(Object obj)
        {
            if (!(obj is null) && obj.IsAlive)
            {
                obj.OnDestroy();
            }
        }

        // Copies a GameObject (a prefab or a scene object) into the scene.
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (!(original is GameObject source))
            {
                throw new NotSupportedException("Only a GameObject can be instantiated.");
            }
            return source.Copy();
        }

        internal virtual void OnDestroy()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.IsAlive;
            bool bNull = b is null || !b.IsAlive;
            if (aNull || bNull)
            {
                return aNull && bNull && (a is null || b is null || ReferenceEquals(a, b));
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && !IsAlive;
        public override int GetHashCode() => base.GetHashCode();
    }
}
