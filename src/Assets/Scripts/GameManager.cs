using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public AudioClip keyPickup;
    public AudioClip keyUse;
    public AudioClip Spotted;
    public AudioClip jump;
    public AudioClip mouseOver;
    public AudioClip mousePressed;
    AudioSource audio;
    // Start is called before the first frame update

    // BY ADDING A GAME MANAGER TO THE BEGINNING SCENE, THE GAME MANAGER AND AUDIO SOURCE WILL REMAIN THROUGHOUT THE GAME
    void Awake() {
        // The first manager survives scene loads. A duplicate created by reloading the start scene
        // removes itself, so every lookup by tag finds the original.
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad (gameObject);
        } else if (instance != this) {
            // Destroy only takes effect at the end of the frame. Deactivating now keeps
            // FindWithTag from returning this copy in the meantime.
            gameObject.SetActive (false);
            Destroy (gameObject);
        }
    }

    // Keeps track of the level that will be queued for the level finished menu to redirect to
    string onQueue;

    // Keeps track of the last level the player was on for the spotted menu to redirect to
    string lastLevel;
    void Start() {
        audio = GetComponent<AudioSource> ();
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unknown names are ignored. Only the jump clip uses the volume argument; the others always
    /// play at full volume.
    /// </summary>
    public void playSound(string sound, float volume = 1) {
        switch (sound) {
            case "keyPickup":
                audio.PlayOneShot (keyPickup);
                break;
            case "useKey":
                audio.PlayOneShot (keyUse);
                break;
            case "spotted":
                audio.PlayOneShot (Spotted);
                break;
            case "jump":
                audio.PlayOneShot (jump, volume);
                break;
            case "mouseOver":
                audio.PlayOneShot (mouseOver);
                break;
            case "mousePressed":
                audio.PlayOneShot (mousePressed);
                break;
            default:
                break;
        }
    }

    public void setQueue (string l) {
        onQueue = l;
    }
    public void loadQueue () {
        load (onQueue);
    }
    public void load (string l) {
        // Recorded before loading so goBack can return to the scene that called load. A menu's
        // goBack then overwrites it with the menu's name.
        lastLevel = SceneManager.GetActiveScene ().name;
        SceneManager.LoadScene (l);
    }
    public void spotted () {
        // The clip plays on the persistent audio source, so it is not cut off when the scene
        // switches.
        load ("Spotted");
        playSound ("spotted");
    }
    public void goBack (){
        load (lastLevel);
    }
    public void mouseOverSound() {
        playSound ("mouseOver", 0.9f);
    }
    public void mousePressedSound() {
        playSound ("mousePressed", 1f);
    }
}
