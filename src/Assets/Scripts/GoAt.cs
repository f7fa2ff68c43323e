/*
 * Opens the gate animation once the player touches this trigger while holding a key.
 */
using UnityEngine;

public class GoAt : MonoBehaviour
{
    public GameObject goAt;

    GameObject player;
    PlayerController playerCon;

    Material myMat;

    bool open;

    Animator goAtAnim;
    // Start is called before the first frame update
    void Start()
    {
        open = false;
        player = GameObject.FindWithTag ("Player");
        playerCon = player.GetComponent (typeof(PlayerController)) as PlayerController;
        goAtAnim = goAt.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter (Collider col) {
        if (col.gameObject == player) {
            // The open flag means a second touch uses no key, so each gate consumes exactly one
            // key and adds one to the player's gate count.
            if (!open) {
                if (playerCon.useKey()) {
                    goAtAnim.SetBool("Opened", true);
                    open = true;
                }
            }
        }
    }
}
