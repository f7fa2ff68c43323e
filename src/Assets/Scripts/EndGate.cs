/*
 * Ends a level when the player walks in after opening every gate. It queues nextLevel and shows
 * the LevelFinished scene, whose menu can then load the queued level.
 */
using UnityEngine;

public class EndGate : MonoBehaviour
{
    public string nextLevel;
    GameManager manager;
    PlayerController playConn;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
        playConn = GameObject.FindGameObjectWithTag ("Player").GetComponent("PlayerController") as PlayerController;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter (Collider col) {
        if (col.tag == "Player") {
            // If gates remain closed, nothing happens until the player enters again.
            if (playConn.finishedGates()) {
                manager.setQueue (nextLevel);
                manager.load ("LevelFinished");
            }
        }
    }
}
