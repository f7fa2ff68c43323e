/*
 * Plays the GameManager's hover and click sounds for the UI element this is attached to. Awake
 * finds the manager, and it runs before Start, so gm is set before any pointer callback can fire.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickSounds : MonoBehaviour
{
    /***
       Reference to https://stackoverflow.com/questions/41934403/buttons-in-unity-and-event-system
    ***/
    GameManager gm;
    void Awake() {
        gm = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
    }
    // Start is called before the first frame update
    void Start()
    {    
        // Start adds an EventTrigger at runtime and registers two entries on it, PointerEnter and
        // PointerClick. Each entry's listener casts the event data to PointerEventData and
        // forwards it to one of the delegates below.
        gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry entryEnter = new EventTrigger.Entry();
        entryEnter.eventID = EventTriggerType.PointerEnter;
        entryEnter.callback.AddListener((data) => { OnPointerEnterDelegate((PointerEventData)data); });
        GetComponent<EventTrigger>().triggers.Add(entryEnter);
        
        EventTrigger.Entry entryPressed = new EventTrigger.Entry();
        entryPressed.eventID = EventTriggerType.PointerClick;
        entryPressed.callback.AddListener((data) => {OnPointerClickDelegate((PointerEventData)data); });
        GetComponent<EventTrigger>().triggers.Add(entryPressed);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerEnterDelegate(PointerEventData data)
    {
        //Play mouse over sound
        gm.mouseOverSound();
    }

    public void OnPointerClickDelegate(PointerEventData data)
    {
        //Play mouse clicki sound
        gm.mousePressedSound();
    }
}
