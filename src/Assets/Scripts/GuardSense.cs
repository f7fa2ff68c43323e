/*
 * Turns a guard's vision-cone trigger events, sent in by VisionController with the cone's tag,
 * into detection. The main cone spots the player at once. The peripheral cone fills the HUD
 * detection meter over peripheralTime seconds.
 */
using UnityEngine;

public class GuardSense : MonoBehaviour
{
    public GameObject vision;
    Collider visColl;
    public GameObject peripheralVision;
    Collider perColl;
    GameManager manager;

    public float peripheralTime = 5;    // Amount of seconds until player is spotted

    float pEnterTime;
    float vEnterTime;
    HudController hudCon;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
        visColl = vision.GetComponent (typeof(Collider)) as Collider;
        perColl = peripheralVision.GetComponent (typeof(Collider)) as Collider;
        hudCon = GameObject.FindWithTag ("Canvas").GetComponent<HudController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Entering the peripheral cone stores the time the meter counts from. Entering the main cone
    /// calls manager.spotted straight away.
    /// </summary>
    public void notice(string type) {
        if (type == "PeripheralCone") {
            pEnterTime = Time.time;
        } else if (type == "VisionCone") {
            vEnterTime = Time.time;
            manager.spotted();
        }
    }

    public void see(string type) {
        if (type == "PeripheralCone") {
            // The level is the percent of peripheralTime spent inside the cone. For example, 2.5 s
            // inside with the default 5 gives 50.
            float lev = (Time.time - pEnterTime) / peripheralTime * 100;
            hudCon.setDetectionLevel (lev);
            if (lev >= 100) {
                // At 100 this loads Spotted through load, not through manager.spotted, so the
                // spotted sound does not play.
                manager.load ("Spotted");
            }
        }
    }

    public void leave(string type) {
        if (type == "PeripheralCone") {
            hudCon.setDetectionLevel (0);
        }
    }
}
