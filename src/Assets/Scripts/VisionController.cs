using UnityEngine;

public class VisionController : MonoBehaviour
{
    public GameObject guard;
    public GameObject conePoint;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This cone's own tag (PeripheralCone or VisionCone) tells GuardSense which sense fired.
    /// </summary>
    void OnTriggerEnter (Collider col) {
        if (col.tag == "Player") {
            // The exact type check counts only the player's CharacterController, not its other
            // colliders.
            if (col.GetType () == typeof (CharacterController)) {
                // CHECK: is the player behind obstacles
                Vector3 cp = conePoint.transform.position;
                Vector3 target = col.gameObject.transform.position;
                // Stopping 0.32 short of the player's position keeps the ray from hitting the
                // player's own collider. Mask -5 covers every layer except Ignore Raycast.
                float d = Vector3.Distance (target, cp) - 0.32f;
                
                // IF PLAYER IS NOT BEHIND A WALL, SEND INFO TO GUARD SENSES TO REACT
                if (!Physics.Raycast (cp, target-cp, d, -5, QueryTriggerInteraction.Ignore)) {
                    (guard.GetComponent (typeof(GuardSense)) as GuardSense).notice (this.gameObject.tag);
                }
            }
        }
    }

    /// <summary>
    /// Runs every physics step while the player is inside, and see() recomputes the detection level
    /// each time.
    /// </summary>
    void OnTriggerStay (Collider col) {
        if (col.tag == "Player") {
            if (col.GetType () == typeof (CharacterController)) {
                // CHECK: is the player behind obstacles
                Vector3 cp = conePoint.transform.position;
                Vector3 target = col.gameObject.transform.position;
                float d = Vector3.Distance (target, cp) - 0.32f;
                
                // IF PLAYER IS NOT BEHIND A WALL, SEND INFO TO GUARD SENSES TO REACT
                if (!Physics.Raycast (cp, target-cp, d, -5, QueryTriggerInteraction.Ignore)) {
                    (guard.GetComponent (typeof(GuardSense)) as GuardSense).see (this.gameObject.tag);
                }
            }
        }
    }

    /// <summary>
    /// The HUD is reset only if the line of sight is clear at the moment of exit.
    /// </summary>
    void OnTriggerExit (Collider col) {
        if (col.tag == "Player") {
            if (col.GetType () == typeof (CharacterController)) {
                // CHECK: is the player behind obstacles
                Vector3 cp = conePoint.transform.position;
                Vector3 target = col.gameObject.transform.position;
                float d = Vector3.Distance (target, cp) - 0.32f;
                
                // IF PLAYER IS NOT BEHIND A WALL, SEND INFO TO GUARD SENSES TO REACT
                if (!Physics.Raycast (cp, target-cp, d, -5, QueryTriggerInteraction.Ignore)) {
                    (guard.GetComponent (typeof(GuardSense)) as GuardSense).leave (this.gameObject.tag);
                }
            }
        }
    }
}
