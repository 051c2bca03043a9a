// Stand-in for the Unity engine: the scene's objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Copies a GameObject, name and tag, as a new root named "...(Clone)" at that place.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            // Only name, tag, position and rotation carry over: the clone has its Transform and
            // nothing else, unlike Unity, which copies every component and child.
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            // The object and its children leave the scene at once here; Unity destroys at the end
            // of the current frame.
            Engine.Remove((GameObject)obj);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Later(t, () => Destroy(obj));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                // No Awake or OnEnable runs here, unlike Unity, which calls Awake inside
                // AddComponent. Start waits for the next Engine.Step.
                Engine.unstarted.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A path such as "RCCCanvas/Controller Buttons/Gas" names an object and its parents by name.
        /// </summary>
        public static GameObject Find(string path)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && (g.Path() == path || g.Path().EndsWith("/" + path)));
        }

        string Path()
        {
            return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries, defined or not, gives null in this stub; Unity throws
            // for a tag that is not defined.
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        /// <summary>
        /// Calls the method, private ones too, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object's components first, then its descendants' depth-first in hierarchy order.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        readonly Dictionary<Action, string> invoking = new Dictionary<Action, string>();

        /// <summary>
        /// Each call queues one more call of the method, time seconds of game time later.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Action call = null;
            call = () =>
            {
                if (invoking.Remove(call))
                {
                    Engine.Call(this, methodName, null);
                }
            };
            invoking.Add(call, methodName);
            Engine.Later(time, call);
        }

        public void CancelInvoke()
        {
            invoking.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Action call in invoking.Where(pending => pending.Value == methodName).Select(pending => pending.Key).ToArray())
            {
                invoking.Remove(call);
            }
        }
    }
}
