/*
 * Level-select menu buttons that load the tutorial scenes through the GameManager.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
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
    /// w values 1 to 5 load tutorial_1 to tutorial_5. Any other value is ignored and no scene
    /// loads.
    /// </summary>
    public void world (int w) {
        switch (w) {
            case 1:
                manager.load ("tutorial_1");
                break;
            case 2:
                manager.load ("tutorial_2");
                break;
            case 3:
                manager.load ("tutorial_3");
                break;
            case 4:
                manager.load ("tutorial_4");
                break;
            case 5:
                manager.load ("tutorial_5");
                break;
            default:
                break;
        }
    }

    public void back () {
        // Goes back to the World Select scene.
        manager.load ("World Select");
    }
}
