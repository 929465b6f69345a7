// Part of the engine stand-in for Unity (not Unity itself): components and the two kinds every
// scene needs, Transform (position, scale, rotation; no parenting) and MonoBehaviour (the game's
// scripts, whose Start and Update the frame loop calls).
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool IsAlive => !destroyed && gameObject.IsAlive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal override void OnDestroy()
        {
            // A GameObject keeps its Transform, as in Unity.
            if (!(this is Transform))
            {
                destroyed = true;
                gameObject.Remove(this);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }
}
