// Stands in for the Unity engine: its object model (objects, tags, components, messages, transforms).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null
        public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator != (Object a, Object b) => !(a == b);
        public override bool Equals (object o) => base.Equals (o);
        public override int GetHashCode () => base.GetHashCode ();

        /// <summary>
        /// Destroys a GameObject at once and ignores any other object, where Unity waits until the
        /// end of the frame and can also remove a single component.
        /// </summary>
        public static void Destroy (Object obj) {
            if (obj is GameObject go) {
                go.destroy ();
            }
        }

        public static void DontDestroyOnLoad (Object target) {
            if (target is GameObject go) {
                go.keep = true;
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject> ();
        internal List<Component> components = new List<Component> ();
        internal bool keep;     // kept by DontDestroyOnLoad
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject (string name = "GameObject") {
            this.name = name;
            all.Add (this);
            transform = AddComponent<Transform> ();
        }

        internal bool live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live);

        // The components of every active object
        internal static List<T> every<T> () => all.Where (g => g.live).SelectMany (g => g.components.OfType<T> ()).ToList ();

        public void SetActive (bool value) {
            activeSelf = value;
        }

        public T AddComponent<T> () where T : Component, new() {
            T c = new T ();
            c.gameObject = this;
            components.Add (c);
            if (c is MonoBehaviour b) {
                Engine.call (b, "Awake");
            }
            return c;
        }

        public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
        public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);
        public T GetComponent<T> () where T : Component => GetComponent (typeof(T)) as T;

        public static GameObject FindWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
        public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);
        /// <summary>
        /// An unknown tag gives an empty array here, where Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag (string tag) => all.Where (g => g.live && g.tag == tag).ToArray ();

        public void SendMessage (string methodName, object value = null) {
            // A script without the method is skipped silently, where Unity logs an error by
            // default when nothing receives the message.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
                Engine.call (b, methodName, value);
            }
        }

        // Removes this object and its children at once
        internal void destroy () {
            foreach (GameObject child in all.Where (g => g.transform.parent == transform).ToList ()) {
                child.destroy ();
            }
            destroyed = true;
            components.ForEach (c => c.destroyed = true);
            all.Remove (this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Component GetComponent (Type type) => gameObject.GetComponent (type);
        public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        // A child follows its parent's position and its turn about the vertical axis
        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + Vector3.turn (localPosition, parent.eulerAngles.y); }
            set { localPosition = parent == null ? value : Vector3.turn (value - parent.position, -parent.eulerAngles.y); }
        }

        public void Rotate (Vector3 eulers, Space relativeTo) {
            // relativeTo is ignored and the angles are simply added, unlike Unity, which composes
            // rotations in the given space.
            eulerAngles = eulerAngles + eulers;
        }

        public void LookAt (Transform target) {
            Vector3 d = target.position - position;
            double toDegrees = 180 / Math.PI;
            eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2 (d.x, d.z) * toDegrees), 0);
        }
    }
}
