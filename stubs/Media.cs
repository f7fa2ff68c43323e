// Stands in for the Unity engine: sound, animation, materials, the UI image and the event trigger.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Material : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot (AudioClip clip) {
            PlayOneShot (clip, 1);
        }

        public void PlayOneShot (AudioClip clip, float volumeScale) {
            // Prints the clip's name and volume instead of playing it.
            Console.WriteLine ("sound " + clip.name + " " + volumeScale.ToString (CultureInfo.InvariantCulture));
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool> ();

        /// <summary>
        /// Any name is stored here, where Unity warns about a parameter its controller does not
        /// define.
        /// </summary>
        public void SetBool (string name, bool value) {
            bools[name] = value;
        }

        public bool GetBool (string name) => bools.GetValueOrDefault (name);
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Component
    {
        public Color color = new Color (1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerEnter, PointerClick }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent
        {
            List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>> ();

            public void AddListener (Action<BaseEventData> call) {
                listeners.Add (call);
            }

            internal void Invoke (BaseEventData data) {
                listeners.ForEach (l => l (data));
            }
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent ();
        }

        public List<Entry> triggers = new List<Entry> ();

        public void OnPointerEnter (PointerEventData eventData) {
            run (EventTriggerType.PointerEnter, eventData);
        }

        public void OnPointerClick (PointerEventData eventData) {
            run (EventTriggerType.PointerClick, eventData);
        }

        void run (EventTriggerType id, BaseEventData data) {
            foreach (Entry e in triggers.Where (e => e.eventID == id)) {
                e.callback.Invoke (data);
            }
        }
    }
}
