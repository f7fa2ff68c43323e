// Plays Unity's part: loads the first scene, creates what each scene holds with the fields a scene
// sets, hovers and clicks as a player would, and runs the frames. It prints what the stand-in prints.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// LoadScene here only destroys objects, so each scene's objects are made by hand after it is
    /// loaded.
    /// </summary>
    public static void Main () {
        SceneManager.LoadScene ("Main Menu");
        gameController ();
        MainMenu menu = make<MainMenu> ();
        ClickSounds play = make<ClickSounds> ();
        // This frame runs Start on the menu scripts before the button is looked up, hovered and
        // clicked.
        Engine.Frame (1 / 60f);
        EventTrigger button = play.GetComponent<EventTrigger> ();
        button.OnPointerEnter (new PointerEventData ());
        button.OnPointerClick (new PointerEventData ());
        // Expected to load tutorial_1, which destroys the menu objects.
        menu.play ();

        if (SceneManager.GetActiveScene ().name == "tutorial_1") {
            // Made before the player, as the tests' helper also does, so the tagged keys already
            // exist when AddComponent runs the player's Awake.
            hudKeys ();
            PlayerController pc = player (0, 0, 0);
            hud ();
            CameraController cam = make<CameraController> ();
            cam.cameraPosition = pc.cameraPosition;
            cam.cameraLookAt = pc.gameObject;
            // Along the forward path: key at z 2, gate at 4, end gate at 6. The key is held before
            // the gate, and the gate is open before the end.
            trigger<Pickup> ("key", 0, 2);
            gate (4);
            trigger<EndGate> ("Untagged", 0, 6).nextLevel = "tutorial_2";
        }
        Input.SetAxis ("Vertical", 1);
        // At most 3600 frames of 1/60 s, one minute at scale 1. The loop stops once LevelFinished
        // is loaded.
        for (int frame = 0; frame < 3600 && SceneManager.GetActiveScene ().name != "LevelFinished"; frame++) {
            Engine.Frame (1 / 60f);
        }
        Input.SetAxis ("Vertical", 0);
        // This scene's menu is also made by hand, and a frame starts it before nextLevel.
        LevelFinishedMenu finished = make<LevelFinishedMenu> ();
        Engine.Frame (1 / 60f);
        finished.nextLevel ();
    }

    /// <summary>
    /// The object initializer sets the tag before AddComponent, so the script's Awake already sees
    /// it.
    /// </summary>
    public static T make<T> (string tag = "Untagged") where T : Component, new() {
        return new GameObject (typeof(T).Name) { tag = tag }.AddComponent<T> ();
    }

    // The GameManager with its audio source and a clip for each sound, named after it
    public static GameManager gameController () {
        GameManager gm = make<GameManager> ("GameController");
        gm.gameObject.AddComponent<AudioSource> ();
        gm.keyPickup = new AudioClip { name = "keyPickup" };
        gm.keyUse = new AudioClip { name = "useKey" };
        gm.Spotted = new AudioClip { name = "spotted" };
        gm.jump = new AudioClip { name = "jump" };
        gm.mouseOver = new AudioClip { name = "mouseOver" };
        gm.mousePressed = new AudioClip { name = "mousePressed" };
        return gm;
    }

    public static GameObject[] hudKeys () {
        return new[] { new GameObject ("key 1") { tag = "HUDKey1" }, new GameObject ("key 2") { tag = "HUDKey2" }, new GameObject ("key 3") { tag = "HUDKey3" } };
    }

    // On layer 2, which the cones' and the camera's rays pass through
    public static PlayerController player (float x, float y, float z) {
        GameObject p = new GameObject ("player") { tag = "Player", layer = 2 };
        p.transform.position = new Vector3 (x, y, z);
        p.AddComponent<CharacterController> ();
        PlayerController pc = p.AddComponent<PlayerController> ();
        // Offsets are local: front one unit ahead, right one unit to the side, camera 2 up and 3
        // behind.
        pc.front = child (p, 0, 0, 1);
        pc.right = child (p, 1, 0, 0);
        pc.cameraPosition = child (p, 0, 2, -3);
        pc.model = child (p, 0, 0, 0);
        pc.model.AddComponent<Animator> ();
        return pc;
    }

    public static GameObject child (GameObject parent, float x, float y, float z) {
        GameObject c = new GameObject (parent.name + " child");
        c.transform.parent = parent.transform;
        c.transform.localPosition = new Vector3 (x, y, z);
        return c;
    }

    public static HudController hud () {
        HudController h = make<HudController> ("Canvas");
        h.powerUp = new GameObject ("power-up");
        h.powerUp.AddComponent<RawImage> ();
        h.detection = new GameObject ("detection");
        h.detection.AddComponent<RawImage> ();
        return h;
    }

    // An object with a trigger box and the script T, on the ground
    public static T trigger<T> (string tag, float x, float z) where T : Component, new() {
        T t = make<T> (tag);
        // A 1×1×1 box at y 0, the ground the character controller stands on.
        t.gameObject.AddComponent<Collider> ().isTrigger = true;
        t.transform.position = new Vector3 (x, 0, z);
        return t;
    }

    // A gate: the trigger with GoAt, and its go-at door, whose animator it returns
    public static Animator gate (float z) {
        GameObject door = new GameObject ("door") { tag = "go-at" };
        trigger<GoAt> ("Untagged", 0, z).goAt = door;
        return door.AddComponent<Animator> ();
    }
}
