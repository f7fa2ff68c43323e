/*
 * Toggles a pause menu with Escape. Pausing stops time, and resuming restores whatever time scale
 * was in effect before.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public GameObject pauseMenu;
    bool isPaused;
    GameManager manager;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindWithTag ("GameController").GetComponent (typeof(GameManager)) as GameManager;
        pauseMenu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {        
        if (Input.GetKeyDown (KeyCode.Escape)) {
            if (isPaused) {
                resume ();
            }
            else {
                pause ();
            }
        }
    }

    float timeScale = 1;
    void pause() {
        isPaused = true;
        pauseMenu.SetActive (true);
        // Saves the current scale, which may be the slowed power-up scale, so resume returns to it
        // rather than to 1.
        timeScale = Time.timeScale;
        Time.timeScale = 0;
    }

    public void resume() {
        isPaused = false;
        pauseMenu.SetActive (false);
        Time.timeScale = timeScale;
    }

    public void main () {
        // Time.timeScale carries over across scene loads, so it is reset here before loading the
        // menu from a paused state.
        Time.timeScale = 1;
        manager.load ("Main Menu");
    }

    public void leaveGame() {
        // Quit the application
        Application.Quit();
    }
}
