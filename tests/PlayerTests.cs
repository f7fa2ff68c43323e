/*
 * Exercises the player controller through scripted input over simulated time: walking on the
 * movement axes, mouse turning and camera height, jumping, falling, climbing and camera wall
 * avoidance. Each test builds a game controller and a player, sets axes or keys, advances time
 * with run, and checks position, rotation, animator flags or the captured output lines.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

public class PlayerTests : Game
{
    [Fact]
    public void axesWalkTowardsFrontAndRightAtSpeedThroughModAxis () {
        gameController ();
        PlayerController pc = player ();
        Animator model = pc.model.GetComponent<Animator> ();
        Input.SetAxis ("Vertical", 1);
        run (1);
        assertAt (pc, 0, 0, 1);
        Assert.True (model.GetBool ("walking"));
        Input.SetAxis ("Vertical", 0);
        Input.SetAxis ("Horizontal", -0.5f);
        run (1);
        // Half deflection is expected to move 0.5 raised to 0.7 units in one second, about 0.616,
        // so the offset is not linear in the axis value.
        assertAt (pc, -(float)Math.Pow (0.5, 0.7), 0, 1);
        Vector3 before = pc.transform.position;
        Input.SetAxis ("Vertical", 1);
        Input.SetAxis ("Horizontal", 1);
        run (1);
        // Full vertical plus full horizontal must still cover exactly speed per second, which
        // requires the combined axes to be capped rather than summed to about 1.41 times speed.
        Assert.Equal (pc.speed, Vector3.Distance (before, pc.transform.position), 3);
        Input.SetAxis ("Vertical", 0);
        Input.SetAxis ("Horizontal", 0);
        // A short step is enough for the walking flag to clear once both axes are zero.
        run (0.05f);
        Assert.False (model.GetBool ("walking"));
    }

    [Fact]
    public void theMouseTurnsThePlayerAndMovesTheCameraWithinItsBoundsUnlessPaused () {
        gameController ();
        PlayerController pc = player ();
        Transform cam = pc.cameraPosition.transform;
        Input.SetAxis ("Mouse X", 90);
        run (0.05f);
        Input.SetAxis ("Mouse X", 0);
        Input.SetAxis ("Vertical", 1);
        run (1);
        Input.SetAxis ("Vertical", 0);
        // A mouse X of 90 held for 0.05 s is expected to turn the player to a 90 degree yaw, so
        // forward input then moves along +x instead of +z.
        Assert.Equal (90, pc.transform.eulerAngles.y);
        assertAt (pc, 1, 0, 0);
        Input.SetAxis ("Mouse Y", -1);
        run (2);
        Assert.InRange (cam.localPosition.y, 3, 3.11f);
        Input.SetAxis ("Mouse Y", 1);
        run (3);
        Assert.InRange (cam.localPosition.y, 0.65f, 0.75f);
        // With the time scale at zero, mouse input must change neither yaw nor camera height.
        Time.timeScale = 0;
        Input.SetAxis ("Mouse X", 90);
        Input.SetAxis ("Mouse Y", -1);
        run (0.5f);
        Assert.Equal (90, pc.transform.eulerAngles.y);
        Assert.InRange (cam.localPosition.y, 0.65f, 0.75f);
    }

    [Fact]
    public void spaceOnTheGroundJumpsAndGravityBringsThePlayerBack () {
        gameController ();
        PlayerController pc = player ();
        run (0.5f);
        Input.SetKey (KeyCode.Space, true);
        run (0.05f);
        Input.SetKey (KeyCode.Space, false);
        // After one 0.05 s step the height equals jumpForce times 0.05, one step of upward
        // velocity with no visible gravity loss yet.
        Assert.Equal (pc.jumpForce * 0.05f, pc.transform.position.y, 3);
        float top = 0;
        // Sixty 0.05 s steps give three seconds, long enough to pass the apex and land.
        for (int i = 0; i < 60; i++) {
            run (0.05f);
            top = Math.Max (top, pc.transform.position.y);
        }
        Assert.InRange (top, 4.5f, 5.5f);
        Assert.Equal (0, pc.transform.position.y);
        Assert.True (pc.GetComponent<CharacterController> ().isGrounded);
        // Exactly one jump sound is expected, so staying grounded must not jump again.
        Assert.Equal (new[] { "sound jump 0.5" }, lines);
    }

    [Fact]
    public void aPlayerAboveTheGroundFallsToIt () {
        gameController ();
        PlayerController pc = player (0, 3, 0);
        run (0.5f);
        Assert.InRange (pc.transform.position.y, 0.1f, 2.9f);
        run (1.5f);
        Assert.Equal (0, pc.transform.position.y);
        Assert.True (pc.GetComponent<CharacterController> ().isGrounded);
    }

    [Fact]
    public void holdingSpaceInAClimbableClimbsUntilThePlayerLeavesItThenFalls () {
        gameController ();
        PlayerController pc = player ();
        Collider ladder = trigger<Climbable> ("Untagged", 0, 0.5f).GetComponent<Collider> ();
        ladder.transform.position = new Vector3 (0, 3, 0.5f);
        ladder.size = new Vector3 (1, 6, 1);
        Input.SetKey (KeyCode.Space, true);
        run (0.2f);
        // Four 0.05 s steps at climbSpeed; climbing plays no sound, unlike a jump.
        Assert.Equal (4 * pc.climbSpeed * 0.05f, pc.transform.position.y, 3);
        Assert.Empty (lines);
        for (int i = 0; i < 40 && pc.climbingPossible; i++) {
            run (0.05f);
        }
        Assert.False (pc.climbingPossible);
        // The player climbs until leaving the ladder, whose top is at height 6, ending about one
        // unit above it.
        Assert.InRange (pc.transform.position.y, 6.5f, 7.5f);
        Input.SetKey (KeyCode.Space, false);
        run (4);
        Assert.Equal (0, pc.transform.position.y);
    }

    [Fact]
    public void theCameraSitsAtItsPositionOrBeforeAWallAndFacesTheLookAt () {
        gameController ();
        PlayerController pc = player ();
        GameObject lookAt = child (pc.gameObject, 0, 1, 0);
        CameraController cam = make<CameraController> ();
        cam.cameraPosition = pc.cameraPosition;
        cam.cameraLookAt = lookAt;
        run (0.05f);
        assertAt (cam, 0, 2, -3);
        // Camera at (0, 2, -3) looks at (0, 1, 0), dropping 1 over 3, a pitch of atan(1/3), about
        // 18.43 degrees.
        Assert.Equal (Math.Atan (1 / 3.0) * 180 / Math.PI, cam.transform.eulerAngles.x, 3);
        Collider wall = make<Collider> ();
        wall.transform.position = new Vector3 (0, 1, -1.5f);
        wall.size = new Vector3 (2, 2, 0.2f);
        run (0.05f);
        // The wall's rear face is at z = -1.6; the line from the look-at point to the camera
        // reaches it at height 1 + 1.6/3, written as 2 - 1.4/3.
        Vector3 hit = new Vector3 (0, 2 - 1.4f / 3, -1.6f);
        Assert.Equal (0.5, Vector3.Distance (hit, cam.transform.position), 3);
        // The camera must sit on that line, 0.5 nearer the look-at point than the hit, keeping the
        // same pitch.
        Assert.Equal (Vector3.Distance (hit, lookAt.transform.position) - 0.5, Vector3.Distance (cam.transform.position, lookAt.transform.position), 3);
        Assert.Equal (Math.Atan (1 / 3.0) * 180 / Math.PI, cam.transform.eulerAngles.x, 3);
    }
}
