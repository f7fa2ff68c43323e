using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A fresh engine for each test, what a scene would hold, and the lines its devices print
public abstract class Game
{
    StringWriter output = new StringWriter ();

    protected Game () {
        Engine.Reset ();
        Console.SetOut (output);
    }

    protected string[] lines => output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);

    protected static T make<T> (string tag = "Untagged") where T : Component, new() {
        return new GameObject (typeof(T).Name) { tag = tag }.AddComponent<T> ();
    }

    protected static GameManager gameController () {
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

    // A menu in its scene, started
    protected static T menu<T> () where T : Component, new() {
        T m = make<T> ();
        Engine.Frame (0.1f);
        return m;
    }

    protected GameObject[] hudKeys;

    // The player as a scene holds it, and the HUD's key icons
    protected PlayerController player (float x = 0, float y = 0, float z = 0) {
        hudKeys = new[] { new GameObject ("key 1") { tag = "HUDKey1" }, new GameObject ("key 2") { tag = "HUDKey2" }, new GameObject ("key 3") { tag = "HUDKey3" } };
        GameObject p = new GameObject ("player") { tag = "Player", layer = 2 };
        p.transform.position = new Vector3 (x, y, z);
        p.AddComponent<CharacterController> ();
        PlayerController pc = p.AddComponent<PlayerController> ();
        pc.front = child (p, 0, 0, 1);
        pc.right = child (p, 1, 0, 0);
        pc.cameraPosition = child (p, 0, 2, -3);
        pc.model = child (p, 0, 0, 0);
        pc.model.AddComponent<Animator> ();
        return pc;
    }

    protected static GameObject child (GameObject parent, float x, float y, float z) {
        GameObject c = new GameObject (parent.name + " child");
        c.transform.parent = parent.transform;
        c.transform.localPosition = new Vector3 (x, y, z);
        return c;
    }

    // An object with a trigger box and the script T, on the ground
    protected static T trigger<T> (string tag, float x, float z) where T : Component, new() {
        T t = make<T> (tag);
        t.gameObject.AddComponent<Collider> ().isTrigger = true;
        t.transform.position = new Vector3 (x, 0, z);
        return t;
    }

    protected static HudController hud () {
        HudController h = make<HudController> ("Canvas");
        h.powerUp = new GameObject ("power-up");
        h.powerUp.AddComponent<RawImage> ();
        h.detection = new GameObject ("detection");
        h.detection.AddComponent<RawImage> ();
        return h;
    }

    // A gate: the trigger with GoAt, and its go-at door, whose animator it returns
    protected static Animator gate (float z) {
        GameObject door = new GameObject ("door") { tag = "go-at" };
        trigger<GoAt> ("Untagged", 0, z).goAt = door;
        return door.AddComponent<Animator> ();
    }

    protected static void walk (float vertical, float seconds) {
        Input.SetAxis ("Vertical", vertical);
        run (seconds);
        Input.SetAxis ("Vertical", 0);
    }

    protected static void run (float seconds) {
        for (int i = 0; i < Math.Round (seconds / 0.05f); i++) {
            Engine.Frame (0.05f);
        }
    }

    protected static void assertAt (Component c, float x, float y, float z) {
        Assert.Equal (x, c.transform.position.x, 3);
        Assert.Equal (y, c.transform.position.y, 3);
        Assert.Equal (z, c.transform.position.z, 3);
    }

    protected static void press (KeyCode key) {
        Input.SetKey (key, true);
        Engine.Frame (0.1f);
        Input.SetKey (key, false);
    }
}
