using UnityEngine;

public class MainMenu : MonoBehaviour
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

    /***
       Load Tutorial Level 1 upon playing
     ***/
    public void play () {
        manager.load ("tutorial_1");
    }
    /// <summary>
    /// Scene names must match scenes in the build settings.
    /// </summary>
    public void worldSelect () {
        manager.load ("World Select");
    }

    public void credits () {
        manager.load ("Credits");
    }
    /// <summary>
    /// Application.Quit is ignored when running inside the editor.
    /// </summary>
    public void quit () {
        Application.Quit();
    }
}
