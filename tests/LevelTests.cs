/*
 * Builds small levels from the example's factories and walks the player along z to check key
 * pickups with their HUD icons, the time power-up, gates and the end gate. The final test runs the
 * whole example from the main menu. The printed sound and scene lines show the order in which
 * things happened.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class LevelTests : Game
{
    [Fact]
    public void keysShowTheNextHudIconAndAreRemoved () {
        gameController ();
        player ();
        Pickup first = trigger<Pickup> ("key", 0, 2);
        trigger<Pickup> ("key", 0, 4);
        trigger<Pickup> ("key", 0, 6);
        // Three seconds reach the key at z 2 but not the one at z 4, so the HUD icons can be
        // checked one at a time.
        walk (1, 3);
        Assert.True (first == null);
        // The first HUD icon shows and the second is still hidden, so icons appear in pickup
        // order.
        Assert.True (hudKeys[0].activeSelf);
        Assert.False (hudKeys[1].activeSelf);
        walk (1, 4);
        Assert.All (hudKeys, k => Assert.True (k.activeSelf));
        Assert.Equal (new[] { "sound keyPickup 1", "sound keyPickup 1", "sound keyPickup 1" }, lines);
    }

    [Fact]
    public void theTimePowerUpSlowsTimeForItsDurationInRealTimeWhileTheHudBlinks () {
        gameController ();
        player ();
        RawImage blink = hud ().powerUp.GetComponent<RawImage> ();
        // The power-up at z 1.52 is reached within the twelve 0.05 s frames of the walk below.
        trigger<Pickup> ("timePUp", 0, 1.52f);
        walk (1, 0.6f);
        Assert.Equal (0.5f, Time.timeScale);
        // The blink alpha is (sin(unscaledTime / π * 24) + 1) / 2, which stays between 0 and 1 and
        // follows real time, so slowed time does not slow the blink.
        Assert.Equal ((Math.Sin (Time.unscaledTime / Math.PI * 24) + 1) / 2, blink.color.a, 3);
        run (4.5f);
        Assert.Equal (0.5f, Time.timeScale);
        run (1);
        // The scale holds after another 4.5 s but is back to 1 after one more second, so the
        // duration is counted in real, unscaled seconds.
        Assert.Equal (1, Time.timeScale);
        Assert.Equal (0, blink.color.a);
    }

    [Fact]
    public void aGateTouchedWithoutAKeyStaysShutAndOpensWhenThePlayerComesBackWithOne () {
        gameController ();
        PlayerController pc = player ();
        // The gate is at z 2 and the key at z -2, behind the start, so the player reaches the gate
        // first with no key.
        Animator door = gate (2);
        trigger<Pickup> ("key", 0, -2);
        walk (1, 3.5f);
        Assert.False (door.GetBool ("Opened"));
        Assert.False (pc.finishedGates ());
        walk (-1, 6);
        Assert.True (hudKeys[0].activeSelf);
        walk (1, 6);
        Assert.True (door.GetBool ("Opened"));
        // Using the key to open the gate hides its HUD icon again.
        Assert.False (hudKeys[0].activeSelf);
        Assert.True (pc.finishedGates ());
        Assert.Equal (new[] { "sound keyPickup 1", "sound useKey 1" }, lines);
    }

    [Fact]
    public void theEndGateFinishesTheLevelOnlyWhenEveryGateIsOpen () {
        gameController ();
        SceneManager.LoadScene ("tutorial_1");
        player ();
        // The end gate lies behind the start, so the first walk back touches it while the gate is
        // still shut, and no LevelFinished scene appears until the last walk back.
        trigger<EndGate> ("Untagged", 0, -2).nextLevel = "tutorial_2";
        trigger<Pickup> ("key", 0, 2);
        gate (4);
        walk (-1, 3);
        walk (1, 8);
        walk (-1, 8);
        menu<LevelFinishedMenu> ().nextLevel ();
        Assert.Equal (new[] { "scene tutorial_1", "sound keyPickup 1", "sound useKey 1", "scene LevelFinished", "scene tutorial_2" }, lines);
    }

    [Fact]
    public void theExamplePlaysFromTheMainMenuThroughTutorialOneToTutorialTwo () {
        Program.Main ();
        Assert.Equal (new[] { "scene Main Menu", "sound mouseOver 1", "sound mousePressed 1", "scene tutorial_1", "sound keyPickup 1", "sound useKey 1", "scene LevelFinished", "scene tutorial_2" }, lines);
    }
}
