using UnityEngine;

public class Credits : MonoBehaviour
{
    GameManager manager;
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Button handler. The scene name must match a scene added to the build settings.
    /// </summary>
    public void mainMenu() {
        manager.load ("Main Menu");
    }
}
