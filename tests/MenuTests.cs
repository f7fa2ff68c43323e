/*
 * Checks the GameManager's sounds, its scene memory and queue, and each menu's buttons. Most tests
 * make a manager and run a frame before calling a menu, then compare the printed scene, sound and
 * quit lines in order. The pause test also follows Time.timeScale through pausing and resuming.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class MenuTests : Game
{
    [Fact]
    public void theFirstGameManagerOutlivesScenesAndALaterOneDestroysItself () {
        GameManager first = gameController ();
        SceneManager.LoadScene ("Credits");
        GameManager later = gameController ();
        // The second manager destroys itself, while the first survives the scene load and is the
        // one found by its tag.
        Assert.True (later == null);
        Assert.False (first == null);
        Assert.Same (first.gameObject, GameObject.FindWithTag ("GameController"));
    }

    [Fact]
    public void playSoundPlaysEachNamedClipAndNothingForAnotherName () {
        GameManager gm = gameController ();
        // One frame lets Start run on the manager before any of its methods are called.
        Engine.Frame (0.1f);
        foreach (string sound in new[] { "keyPickup", "useKey", "spotted", "mouseOver", "mousePressed", "other" }) {
            // An unknown name such as other prints nothing, so six names give only five lines.
            gm.playSound (sound);
        }
        // The volume scale passes through to the printed line as 0.5.
        gm.playSound ("jump", 0.5f);
        Assert.Equal (new[] { "sound keyPickup 1", "sound useKey 1", "sound spotted 1", "sound mouseOver 1", "sound mousePressed 1", "sound jump 0.5" }, lines);
    }

    [Fact]
    public void loadRemembersTheSceneItLeavesAndTheQueueLoadsTheQueuedScene () {
        GameManager gm = gameController ();
        Engine.Frame (0.1f);
        SceneManager.LoadScene ("tutorial_2");
        // load remembers tutorial_2 as the scene it leaves, so goBack returns there.
        gm.load ("Credits");
        gm.goBack ();
        gm.setQueue ("tutorial_3");
        gm.loadQueue ();
        gm.spotted ();
        // spotted loads the Spotted scene before it plays the sound, so the scene line comes
        // first.
        Assert.Equal (new[] { "scene tutorial_2", "scene Credits", "scene tutorial_2", "scene tutorial_3", "scene Spotted", "sound spotted 1" }, lines);
    }

    [Fact]
    public void mainMenuButtonsLoadTheirScenesAndQuit () {
        gameController ();
        MainMenu m = menu<MainMenu> ();
        m.play ();
        m.worldSelect ();
        m.credits ();
        m.quit ();
        Assert.Equal (new[] { "scene tutorial_1", "scene World Select", "scene Credits", "quit" }, lines);
    }

    [Fact]
    public void worldMenuLoadsTheTutorialsForWorldZeroOnly () {
        gameController ();
        WorldMenu m = menu<WorldMenu> ();
        // World 1 loads nothing; only world 0 leads to Tutorial Select.
        m.world (1);
        m.world (0);
        m.back ();
        Assert.Equal (new[] { "scene Tutorial Select", "scene Main Menu" }, lines);
    }

    [Fact]
    public void levelSelectLoadsTutorialsOneToFive () {
        gameController ();
        LevelSelect m = menu<LevelSelect> ();
        for (int w = 0; w <= 6; w++) {
            // Of these seven calls, five load a scene, in order tutorial_1 to tutorial_5.
            m.world (w);
        }
        m.back ();
        Assert.Equal (new[] { "scene tutorial_1", "scene tutorial_2", "scene tutorial_3", "scene tutorial_4", "scene tutorial_5", "scene World Select" }, lines);
    }

    [Fact]
    public void creditsReturnToTheMainMenu () {
        gameController ();
        menu<Credits> ().mainMenu ();
        Assert.Equal (new[] { "scene Main Menu" }, lines);
    }

    [Fact]
    public void levelFinishedMenuRestartsGoesOnOrLeaves () {
        GameManager gm = gameController ();
        SceneManager.LoadScene ("tutorial_3");
        gm.setQueue ("tutorial_4");
        gm.load ("LevelFinished");
        // restart reloads tutorial_3, the scene left when LevelFinished was loaded, while
        // nextLevel below loads the queued tutorial_4.
        menu<LevelFinishedMenu> ().restart ();
        gm.load ("LevelFinished");
        LevelFinishedMenu m = menu<LevelFinishedMenu> ();
        m.nextLevel ();
        m.main ();
        Assert.Equal (new[] { "scene tutorial_3", "scene LevelFinished", "scene tutorial_3", "scene LevelFinished", "scene tutorial_4", "scene Main Menu" }, lines);
    }

    [Fact]
    public void spottedMenuRestartsTheLevelWhereThePlayerWasSpotted () {
        GameManager gm = gameController ();
        SceneManager.LoadScene ("tutorial_2");
        Engine.Frame (0.1f);
        gm.spotted ();
        SpottedMenu m = menu<SpottedMenu> ();
        m.restart ();
        m.main ();
        Assert.Equal (new[] { "scene tutorial_2", "scene Spotted", "sound spotted 1", "scene tutorial_2", "scene Main Menu" }, lines);
    }

    [Fact]
    public void escapePausesAndResumesWithTheTimeScaleFromBefore () {
        gameController ();
        GameObject pauseMenu = new GameObject ("pause menu");
        MenuController mc = make<MenuController> ();
        mc.pauseMenu = pauseMenu;
        Engine.Frame (0.1f);
        // Starting the pause menu hides it.
        Assert.False (pauseMenu.activeSelf);
        // A slowed scale of 0.5 is set before pausing, to show that resume restores it rather than
        // 1.
        Time.timeScale = 0.5f;
        press (KeyCode.Escape);
        Assert.True (pauseMenu.activeSelf);
        // Escape pauses: it shows the menu and sets the scale to 0.
        Assert.Equal (0, Time.timeScale);
        press (KeyCode.Escape);
        Assert.False (pauseMenu.activeSelf);
        Assert.Equal (0.5f, Time.timeScale);
        press (KeyCode.Escape);
        mc.main ();
        // After a third Escape pauses again, main loads the Main Menu and sets the scale back to
        // 1, not 0.5.
        Assert.Equal (1, Time.timeScale);
        mc.leaveGame ();
        Assert.Equal (new[] { "scene Main Menu", "quit" }, lines);
    }

    [Fact]
    public void bugReportOpensTheForm () {
        menu<BugReport> ().bugReport ();
        // The form's address is fixed in the menu and comes out as a printed open line.
        Assert.Equal (new[] { "open https://docs.google.com/forms/d/e/FORM_ID/viewform?usp=sf_link" }, lines);
    }

    [Fact]
    public void buttonsPlayTheMouseOverAndPressedSounds () {
        gameController ();
        EventTrigger button = menu<ClickSounds> ().GetComponent<EventTrigger> ();
        button.OnPointerEnter (new PointerEventData ());
        // One pointer enter and one click play one sound each, in that order.
        button.OnPointerClick (new PointerEventData ());
        Assert.Equal (new[] { "sound mouseOver 1", "sound mousePressed 1" }, lines);
    }
}
