/*
 * Gives every test a fresh, static engine, with its console output captured as the lines the stubs
 * print for scenes, sounds and quits. The helpers build the player with its HUD keys and drive
 * fixed-size frames with keys and axes. Tests then compare the printed lines or the positions, so
 * the order of frames and calls decides what a test sees.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A fresh engine for each test and the lines its devices print; the scenes' objects come from the example's Program
public abstract class Game
{
    /// <summary>
    /// Sounds, scene loads, quits and opened addresses appear only as printed text, so this writer
    /// is what the tests assert on.
    /// </summary>
    StringWriter output = new StringWriter ();
    protected GameObject[] hudKeys;

    protected Game () {
        // The engine is all static state, so it is cleared here before each test; that shared
        // state is also why parallel test runs are disabled above.
        Engine.Reset ();
        Console.SetOut (output);
    }

    /// <summary>
    /// RemoveEmptyEntries drops the empty piece after the final newline, so a test that prints
    /// nothing gives an empty array.
    /// </summary>
    protected string[] lines => output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);

    protected PlayerController player (float x = 0, float y = 0, float z = 0) {
        hudKeys = Program.hudKeys ();
        return Program.player (x, y, z);
    }

    // A menu in its scene, started
    protected static T menu<T> () where T : Component, new() {
        T m = Program.make<T> ();
        Engine.Frame (0.1f);
        return m;
    }

    protected static void press (KeyCode key) {
        Input.SetKey (key, true);
        Engine.Frame (0.1f);
        Input.SetKey (key, false);
    }

    protected static void walk (float vertical, float seconds) {
        Input.SetAxis ("Vertical", vertical);
        run (seconds);
        Input.SetAxis ("Vertical", 0);
    }

    protected static void run (float seconds) {
        // Rounding keeps float error from losing a frame: 0.6 / 0.05 may come out just under 12,
        // which rounds to 12 frames of 0.05 s each.
        for (int i = 0; i < Math.Round (seconds / 0.05f); i++) {
            Engine.Frame (0.05f);
        }
    }

    protected static void assertAt (Component c, float x, float y, float z) {
        // The positions are compared to three decimal places, so small float drift over many
        // frames still passes.
        Assert.Equal (x, c.transform.position.x, 3);
        Assert.Equal (y, c.transform.position.y, 3);
        Assert.Equal (z, c.transform.position.z, 3);
    }
}
