/*
 * Puts a guard in tutorial_1 and walks the player past its two cones and the box behind it. Each
 * test reads what the guard did from the printed lines and the HUD detection alpha. Being seen in
 * the main cone loads Spotted, and a wall hides the player in either cone. Time spent in the side
 * cone raises the alpha, and the box destroys the guard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class GuardTests : Game
{
    GameObject guard;
    GuardSense sense;
    RawImage detection;

    // A guard at z 8 with its vision cone ahead of it at x 0, its peripheral cone ahead at x 3, and a KO box behind it
    public GuardTests () {
        gameController ();
        // Every expected list starts with this scene, and the restart test expects to come back to
        // it.
        SceneManager.LoadScene ("tutorial_1");
        detection = hud ().detection.GetComponent<RawImage> ();
        guard = new GameObject ("guard");
        // The guard is not turned, so the local offsets of its children below are also world
        // offsets from (0, 0, 8).
        guard.transform.position = new Vector3 (0, 0, 8);
        sense = guard.AddComponent<GuardSense> ();
        sense.vision = cone ("VisionCone", 0);
        sense.peripheralVision = cone ("PeripheralCone", 3);
        KOBox ko = trigger<KOBox> ("Untagged", 0, 0);
        ko.guard = guard;
        ko.transform.parent = guard.transform;
        // This puts the box at z 9, behind the guard as seen from a player who starts at z 0.
        ko.transform.localPosition = new Vector3 (0, 0, 1);
    }

    GameObject cone (string tag, float x) {
        VisionController v = trigger<VisionController> (tag, 0, 0);
        v.transform.parent = guard.transform;
        // The box's centre lands at z 5, so a 2 by 2 by 3 box spans z 3.5 to 6.5, and x -1 to 1
        // for the main cone or x 2 to 4 for the side cone.
        v.transform.localPosition = new Vector3 (x, 0, -3);
        v.GetComponent<Collider> ().size = new Vector3 (2, 2, 3);
        v.guard = guard;
        // The cone point sits at (0, 1.5, 8), 1.5 above the guard's origin, where the wall test
        // places its wall in the way.
        v.conePoint = child (guard, 0, 1.5f, 0);
        return v.gameObject;
    }

    [Fact]
    public void thePlayerInPlainSightOfTheVisionConeIsSpottedAndCanRestart () {
        player ();
        walk (1, 4);
        menu<SpottedMenu> ().restart ();
        Assert.Equal (new[] { "scene tutorial_1", "scene Spotted", "sound spotted 1", "scene tutorial_1" }, lines);
    }

    [Fact]
    public void aWallBetweenTheGuardsEyesAndThePlayerHidesThePlayerInEitherCone () {
        player ();
        Collider wall = make<Collider> ();
        // The wall spans x -1 to 4, y -0.5 to 2.5 and z 6.9 to 7.1, so it lies between the cone
        // point at z 8 and both cones.
        wall.transform.position = new Vector3 (1.5f, 1, 7);
        wall.size = new Vector3 (5, 3, 0.2f);
        walk (1, 5);
        Input.SetAxis ("Horizontal", 1);
        run (3);
        Input.SetAxis ("Horizontal", 0);
        run (6);
        // No Spotted scene was printed after the start, so the player was never seen in either
        // cone.
        Assert.Equal (new[] { "scene tutorial_1" }, lines);
        Assert.Equal (1, detection.color.a);
    }

    [Fact]
    public void stayingInThePeripheralConeRaisesDetectionUntilThePlayerIsSpotted () {
        player (3, 0, 0);
        walk (1, 4);
        float before = detection.color.a;
        run (2);
        // The rise over 2 s in the side cone is 2 / peripheralTime * 100 / 80; with a
        // peripheralTime of 5 it would be 0.4 * 1.25 = 0.5.
        Assert.Equal (2 / sense.peripheralTime * 100 / 80, detection.color.a - before, 3);
        walk (-1, 2);
        // Leaving the side cone puts the detection alpha back to 0.
        Assert.Equal (0, detection.color.a);
        walk (1, 2);
        run (3);
        // After coming back, the player is not yet spotted, because the count restarted when they
        // left the cone; the extra 1.5 s below is enough to reach Spotted.
        Assert.Equal (new[] { "scene tutorial_1" }, lines);
        run (1.5f);
        Assert.Equal (new[] { "scene tutorial_1", "scene Spotted" }, lines);
    }

    [Fact]
    public void walkingIntoTheKoBoxKnocksOutTheGuardAndItsCones () {
        player (0, 0, 12);
        walk (-1, 10);
        // The guard compares equal to null because a destroyed object does, and the cone objects
        // went with it.
        Assert.True (guard == null);
        Assert.True (sense.vision == null);
        // A knockout prints the line Player and loads no Spotted scene.
        Assert.Equal (new[] { "scene tutorial_1", "Player" }, lines);
    }
}
