/*
 * Gives the player an item when they touch this pickup, chosen by this object's tag.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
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
            // A key tag adds a key, and a timePUp tag starts slowed time.
            switch (this.gameObject.tag) {
                case "key":
                    playerCon.getKey ();
                    break;
                case "timePUp":
                    playerCon.getTimePUp ();
                    break;
                default:
                    break;
            }
            // The pickup is destroyed on any touch by the player, even when its tag matches
            // neither case.
            Destroy(this.gameObject);
        }
    }
}
