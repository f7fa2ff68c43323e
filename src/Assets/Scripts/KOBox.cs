using UnityEngine;

public class KOBox : MonoBehaviour
{
    public GameObject guard;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter (Collider col) {
        Debug.Log (col.tag);
        if (col.tag == "Player") {
            // The exact type check counts only the player's CharacterController, not other
            // colliders tagged Player.
            if (col.GetType() == typeof(CharacterController)) {
                Destroy(guard);
            }
        }
    }
}
