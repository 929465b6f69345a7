// Part of the engine stand-in for Unity (not Unity itself): a scene object holding components.
// A new GameObject joins the current scene; a loaded prefab stays outside it until instantiated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private readonly bool inScene;

        public GameObject(string name)
            : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                Engine.Add(this);
            }
        }

        public Transform transform { get; }

        /// <summary>
        /// Awake and OnEnable are never called here, unlike Unity; the frame loop calls only Start
        /// and Update later.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour)
            {
                Engine.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return default;
        }

        internal void Remove(Component component)
        {
            components.Remove(component);
        }

        /// <summary>
        /// Copies only the transform values and live SpriteRenderers, unlike Unity, which clones
        /// every component and child object.
        /// </summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components)
            {
                if (component is SpriteRenderer renderer && !renderer.destroyed)
                {
                    SpriteRenderer rendererCopy = copy.AddComponent<SpriteRenderer>();
                    rendererCopy.sprite = renderer.sprite;
                    rendererCopy.color = renderer.color;
                }
            }
            return copy;
        }

        internal override void OnDestroy()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            if (inScene)
            {
                Engine.Remove(this);
            }
        }
    }
}
