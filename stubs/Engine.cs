// Stands in for the Unity engine: the host's frames and reset, time, input, scenes and the devices that print.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

        // One frame: time, then Start, then trigger messages, then Update
        public static void Frame (float seconds) {
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in GameObject.every<MonoBehaviour> ().Where (b => !b.started)) {
                b.started = true;
                call (b, "Start");
            }
            triggers ();
            foreach (MonoBehaviour b in GameObject.every<MonoBehaviour> ().Where (b => b.started)) {
                call (b, "Update");
            }
            Input.down.Clear ();
        }

        public static void Reset () {
            GameObject.all.ToList ().ForEach (g => g.destroy ());
            SceneManager.active = new Scene ();
            Time.time = Time.deltaTime = Time.unscaledTime = 0;
            Time.timeScale = 1;
            Input.axes.Clear ();
            Input.held.Clear ();
            Input.down.Clear ();
            touching.Clear ();
        }

        // Calls a message by name, private or public, as Unity does
        internal static void call (MonoBehaviour b, string message, object arg = null) {
            MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && b.gameObject.live) {
                m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
            }
        }

        // Trigger messages between each trigger collider and each character controller whose boxes overlap
        static void triggers () {
            List<Collider> colliders = GameObject.every<Collider> ();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
            foreach (Collider t in colliders.Where (c => c.isTrigger)) {
                foreach (CharacterController c in colliders.OfType<CharacterController> ().Where (t.overlaps)) {
                    now.Add ((t, c));
                }
            }
            foreach ((Collider, Collider) p in now) {
                send (p, touching.Contains (p) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider, Collider) p in touching.Where (p => !now.Contains (p))) {
                send (p, "OnTriggerExit");
            }
            touching = now;
        }

        static void send ((Collider a, Collider b) p, string message) {
            if (p.a.gameObject.live && p.b.gameObject.live) {
                p.a.gameObject.SendMessage (message, p.b);
                p.b.gameObject.SendMessage (message, p.a);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only two keys exist in this stub; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { Space, Escape }

    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();     // pressed since the last frame

        /// <summary>
        /// Gives the set value at once, where Unity's GetAxis smooths a keyboard axis towards it
        /// over time.
        /// </summary>
        public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
        public static bool GetKey (KeyCode key) => held.Contains (key);
        public static bool GetKeyDown (KeyCode key) => down.Contains (key);

        public static void SetAxis (string name, float value) {
            axes[name] = value;
        }

        public static void SetKey (KeyCode key, bool down) {
            if (down) {
                held.Add (key);
                Input.down.Add (key);
            }
            else {
                held.Remove (key);
            }
        }
    }

    public static class Application
    {
        public static void OpenURL (string url) {
            // Prints the address instead of opening it, as Unity does.
            Console.WriteLine ("open " + url);
        }

        public static void Quit () {
            // Prints instead of quitting, where Unity closes the built player.
            Console.WriteLine ("quit");
        }
    }

    public static class Debug
    {
        public static void Log (object message) {
            Console.WriteLine (message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene () => active;

        // Destroys every object that DontDestroyOnLoad did not mark
        public static void LoadScene (string sceneName) {
            // Unloads at once and creates nothing, where Unity finishes loading in the next frame
            // and builds the scene's objects.
            Console.WriteLine ("scene " + sceneName);
            active.name = sceneName;
            foreach (GameObject g in GameObject.all.Where (g => g.transform.parent is null && !g.keep).ToList ()) {
                Object.Destroy (g);
            }
        }
    }
}
