using UnityEngine;

public class WorldMenu : MonoBehaviour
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
    /// Only 0 is mapped, to the tutorial level list; other numbers do nothing.
    /// </summary>
    public void world (int w) {
        switch (w) {
            case 0:
                manager.load ("Tutorial Select");
                break;
            default:
                break;
        }
    }

    public void back () {
        manager.load ("Main Menu");
    }
}
