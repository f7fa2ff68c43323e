using System;
using System.IO;
using UnityEngine;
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

    protected static void press (KeyCode key) {
        Input.SetKey (key, true);
        Engine.Frame (0.1f);
        Input.SetKey (key, false);
    }
}
