/*
 * Marks a trigger volume where the player may climb, by setting and clearing PlayerController's
 * climbingPossible flag.
 */
using UnityEngine;

public class Climbable : MonoBehaviour
{
    GameObject player;
    PlayerController playerCon;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag ("Player");
        playerCon = player.GetComponent (typeof(PlayerController)) as PlayerController;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter (Collider col) {
        if (col.gameObject == player) {
            playerCon.climbEnter ();
        }
    }

    /// <summary>
    /// Enter and Stay both set the flag, so it is set again while the player stays inside.
    /// </summary>
    void OnTriggerStay (Collider col) {
        if (col.gameObject == player) {
            playerCon.climbEnter ();
        }
    }

    void OnTriggerExit (Collider col) {
        if (col.gameObject == player) {
            playerCon.climbLeave ();
        }
    }
}
