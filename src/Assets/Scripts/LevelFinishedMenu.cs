using UnityEngine;

public class LevelFinishedMenu : MonoBehaviour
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

    public void nextLevel () {
        manager.loadQueue ();
    }

    /// <summary>
    /// goBack reloads the level that loaded this menu, which replays the finished level.
    /// </summary>
    public void restart () {
        manager.goBack ();
    }

    public void main () {
        manager.load ("Main Menu");
    }
}
