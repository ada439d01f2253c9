/*
 * Covers the scene scripts that show and hide panels, pause, change the volume and move between
 * scenes. Add gives every public GameObject field a new inactive object, so a test first activates
 * any field it expects to see hidden. Scene changes are read through Faded, and before reading one
 * a test makes sure a scene other than the expected target is active, so the assert proves a
 * change.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public class CameraTests : Harness
{
    [Fact]
    public void FollowsThePlayerInFront()
    {
        var camera = Add<CameraContro>(setup: c => c.player = new GameObject("player").transform);
        camera.player.position = new Vector2(4, 2);
        camera.gameObject.SendMessage("Update");
        // The camera takes the player's x and y and keeps z at -10.
        Assert.Equal((4f, 2f, -10f), (camera.transform.position.x, camera.transform.position.y, camera.transform.position.z));
    }
}

public class PauseTests : Harness
{
    private readonly AudioMixer mixer = new AudioMixer();
    private readonly ESCScripts esc;

    public PauseTests()
    {
        esc = Add<ESCScripts>(setup: e => e.audioMixer = mixer);
        // Add leaves the button inactive; showing it first lets pausing be seen to hide it.
        esc.StopButton.SetActive(true);
    }

    private float Volume => mixer.GetFloat("MainVolume", out float value) ? value : float.NaN;

    [Fact]
    public void EscapePausesAndResumesAtTheResumeButtonsVolume()
    {
        Press(KeyCode.Escape, esc);
        Shown(esc.selectPanel);
        Hidden(esc.StopButton);
        // Escape pauses: the panel shows, time stops and the volume drops to -80; a second Escape
        // resumes at -10.
        Assert.Equal((0f, -80f), (Time.timeScale, Volume));

        Press(KeyCode.Escape, esc);
        Hidden(esc.selectPanel);
        Shown(esc.StopButton);
        Assert.Equal((1f, -10f), (Time.timeScale, Volume));
    }

    [Fact]
    public void PanelButtonsPauseResumeLeaveAndQuitAndTheVolumeIsLowered()
    {
        // Leaving the menu first lets the main menu button's fade to SampleSceneMenu show as a
        // change.
        SceneManager.LoadScene("SampleScene1");
        var panel = Add<S2PanelButtonScripts>(setup: p =>
        {
            p.audioMixer = mixer;
            // The panel script shares the pause script's panel and stop button, as the example's
            // Pause object does.
            p.selectPanel = esc.selectPanel;
            p.StopButton = esc.StopButton;
        });

        panel.SetSelectPanelOn();
        esc.SetSelectPanel2On();
        Assert.Equal((0f, -80f), (Time.timeScale, Volume));
        Press(KeyCode.Escape, esc);
        // Escape after a pause opened through both scripts resumes time at -10.
        Assert.Equal((1f, -10f), (Time.timeScale, Volume));

        panel.SetSelectPanelOn();
        panel.setSelectPanelOff();
        Hidden(esc.selectPanel);
        Shown(esc.StopButton);
        // Closing the panel by button also resumes at -10.
        Assert.Equal((1f, -10f), (Time.timeScale, Volume));

        panel.SetSelectPanelOn();
        panel.SetMainMenuButtonOn();
        Assert.Equal("SampleSceneMenu", Faded());
        // FadeInOut sets timeScale back to 1 before it loads, which undoes the pause.
        Assert.Equal(1f, Time.timeScale);
        panel.QuitGame();
        Assert.True(Application.quitRequested);

        var volume = Add<S4PanelButtonScripts>(setup: v => v.audioMixer = mixer);
        volume.SetNextBotton3AudioOn();
        // These audio buttons lower the volume to -30 and restore -10.
        Assert.Equal(-30f, Volume);
        volume.SetNextBotton3AudioOff();
        Assert.Equal(-10f, Volume);
    }
}

public class DoorAndHazardTests : Harness
{
    /// <summary>
    /// Each door starts from the menu, index 0, so the scene returned shows where that door's fade
    /// led.
    /// </summary>
    private string Door<T>() where T : MonoBehaviour, new()
    {
        SceneManager.LoadScene(0);
        Press(KeyCode.E, Add<T>());
        return Faded();
    }

    [Fact]
    public void EOnADoorFadesToItsScene()
    {
        // Without E pressed, the door's Update starts no fade.
        Add<Capsule1>().gameObject.SendMessage("Update");
        Assert.Equal("SampleSceneMenu", Faded());

        Assert.Equal("SampleScene3", Door<Capsule1>());
        Assert.Equal("SampleScene2", Door<Capsule2>());
        Assert.Equal("SampleScene5", Door<Capsule3>());
        Assert.Equal("SampleScene4", Door<Capsule4>());
        Assert.Equal("SampleScene6", Door<Capsule5>());
        Assert.Equal("SampleScene3", Door<EnterHouse_2>());
        Assert.Equal("SampleSceneEnd1", Door<EnterHouse_3>());
        Assert.Equal("SampleSceneEnd2", Door<EnterHouse_4>());
    }

    [Fact]
    public void EnterHouseOpensTiesAndShields()
    {
        var house = Add<EnterHouse>();
        // Add made both inactive; showing them first lets the later messages be seen to hide them.
        house.Player.SetActive(true);
        house.StTentacle.SetActive(true);

        Press(KeyCode.E, house);
        Assert.True(house.GetComponent<Animator>().GetBool("open"));
        house.gameObject.SendMessage("Tied");
        Shown(house.AmTentacle);
        Hidden(house.Player);
        house.gameObject.SendMessage("shield");
        Shown(house.Shield, house.SignpostChset);
        Hidden(house.StTentacle);
        Assert.True(house.StTreasure1.destroyed);
        house.gameObject.SendMessage("Open");
        Assert.Equal("SampleScene2", Faded());
    }

    [Fact]
    public void HazardsRestartTheLevelAndTrapsSwapThePlayer()
    {
        var dedline = Add<Dedline>();
        // An Enemy-tagged touch starts no fade; the default Player tag fades to SampleScene1, and
        // Dedline2 fades to SampleScene.
        Touch(dedline, "OnTriggerEnter2D", "Enemy");
        Assert.Equal("SampleSceneMenu", Faded());
        Touch(dedline, "OnTriggerEnter2D");
        Assert.Equal("SampleScene1", Faded());
        Touch(Add<Dedline2>(), "OnTriggerEnter2D");
        Assert.Equal("SampleScene", Faded());

        var trap = Add<TrapController>();
        trap.player.SetActive(true);
        // The trap hides the player and shows Savage and the trapped player.
        Touch(trap, "OnTriggerEnter2D");
        Shown(trap.Savage, trap.PlayerTrap);
        Hidden(trap.player);
        Add<PlayerTrap>().gameObject.SendMessage("Open");
        Assert.Equal("SampleScene3", Faded());

        var mindpower = Add<MysterymanMindpower>();
        mindpower.gameObject.SendMessage("Open");
        Shown(mindpower.player, mindpower.lastTragger, mindpower.blackOcclude);
        mindpower.gameObject.SendMessage("Open2");
        Assert.Equal("SampleScene6", Faded());
    }
}

public class DialogTests : Harness
{
    [Fact]
    public void DialogsShowWhileThePlayerIsInside()
    {
        var dialog = Add<EnterDialog>();
        // Only a Player-tagged touch shows the dialog; leaving hides it again while the treasure
        // chest stays shown.
        Touch(dialog, "OnTriggerEnter2D", "Enemy");
        Hidden(dialog.enterDialog);
        Touch(dialog, "OnTriggerEnter2D");
        Shown(dialog.enterDialog, dialog.TreasureChest);
        Touch(dialog, "OnTriggerExit2D");
        Hidden(dialog.enterDialog);
        Shown(dialog.TreasureChest);

        var second = Add<EnterDialog_2>();
        Touch(second, "OnTriggerEnter2D");
        Shown(second.enterDialog);
        Touch(second, "OnTriggerExit2D");
        Hidden(second.enterDialog);

        var third = Add<EnterDialog_3>();
        Touch(third, "OnTriggerEnter2D");
        Shown(third.enterDialog);
        Touch(third, "OnTriggerExit2D");
        Hidden(third.enterDialog);

        var edge = Add<EdgeTrigger>();
        edge.TreasureChest.SetActive(true);
        // A Player-tagged touch on the edge trigger hides a treasure chest that was shown.
        Touch(edge, "OnTriggerEnter2D");
        Hidden(edge.TreasureChest);
    }

    [Fact]
    public void ChoiceButtonsAndEventsShowAndHide()
    {
        var choice = Add<EnterDialogRedBlue>();
        choice.Mysteryman.SetActive(true);
        choice.Player.SetActive(true);
        // Blue shows the door and hides Mysteryman; Red shows Mindpower and hides Player.
        choice.SetGameBlue1On();
        Shown(choice.door);
        Hidden(choice.Mysteryman);
        choice.SetGameRed1On();
        Shown(choice.Mindpower);
        Hidden(choice.Player);

        var onom = Add<playerOnom>();
        onom.gameObject.SendMessage("Open");
        Shown(onom.Onom);
        onom.gameObject.SendMessage("close");
        Hidden(onom.Onom);

        var save = Add<Save>();
        save.Saver.SetActive(true);
        save.gameObject.SendMessage("Clouse");
        Hidden(save.Saver);

        var illustrate = Add<Startillustrate>();
        illustrate.Startill.SetActive(true);
        illustrate.SetGoButtonOn();
        Hidden(illustrate.Startill);
    }
}

public class StoryPanelTests : Harness
{
    [Fact]
    public void GameButtonsStepThroughAndLeave()
    {
        var s2 = Add<S2GameButtonScipts>();
        s2.GameButton.SetActive(true);
        s2.SetGameButtonOff();
        Hidden(s2.GameButton, s2.GameButton1);
        s2.SetGameButton1On();
        Shown(s2.GameButton1);
        s2.SetGameButton1Off();
        Hidden(s2.GameButton1);
        Shown(s2.ReturnButton);
        s2.SetReturnButtonOn();
        Assert.Equal("SampleScene1", Faded());

        var s3 = Add<S3GameButtonScipts>();
        s3.NextButton1.SetActive(true);
        s3.Image1.SetActive(true);
        s3.SetNextButton1On();
        s3.SetNextButton2On();
        s3.SetNextButton3On();
        Shown(s3.NextButton4, s3.Image4);
        Hidden(s3.NextButton1, s3.NextButton2, s3.NextButton3, s3.Image1, s3.Image2, s3.Image3);
        // The earlier fade already left SampleScene1 active, so the menu is loaded before each
        // later fade to that scene.
        SceneManager.LoadScene(0);
        s3.SetNextButton4On();
        Assert.Equal("SampleScene1", Faded());
        SceneManager.LoadScene(0);
        s3.SetSkipButtonOn();
        Assert.Equal("SampleScene1", Faded());

        var s4 = Add<S4GameButtonScipts>();
        s4.GameButton.SetActive(true);
        s4.SetGameButtonOn();
        s4.SetGameButton1Off();
        s4.SetGameButton2On();
        Shown(s4.ReturnButton);
        // After these presses, only the return button is left shown.
        Hidden(s4.GameButton, s4.GameButton1, s4.GameButton2);
        s4.SetReturnButtonOn();
        Assert.Equal("SampleScene", Faded());
    }

    [Fact]
    public void EndPanelShowsMainMenuAndQuit()
    {
        var end = Add<S3PanelButtonScripts>();
        end.NextButton4.SetActive(true);
        end.SkipButton.SetActive(true);
        end.Image4.SetActive(true);
        end.SetNextButton4On();
        Shown(end.selectPanel);
        Hidden(end.NextButton4, end.SkipButton, end.Image4);

        end.NextButton1.SetActive(true);
        end.Image1.SetActive(true);
        end.SetSkipButton4On();
        Hidden(end.NextButton1, end.Image1);

        // Loading an ending first makes the fade to the menu a visible change.
        SceneManager.LoadScene("SampleSceneEnd1");
        end.SetMainMenuButtonOn();
        Assert.Equal("SampleSceneMenu", Faded());
        end.QuitGame();
        Assert.True(Application.quitRequested);
    }
}

public class FadeTests : Harness
{
    [Fact]
    public void FadesOutOnUnscaledTimeWhileFrozenLoadsAndFadesBackIn()
    {
        var overlay = fade.GetComponent<CanvasGroup>();
        // CanvasGroup starts at alpha 1; 30 Updates at 2 × 0.02 = 0.04 each bring it down to 0
        // while no fade-out is pending.
        Faded();
        Assert.Equal(0f, overlay.alpha);

        // Scaled time is frozen the way the callers freeze it; the fade still advances because it
        // steps on unscaled time.
        Time.timeScale = 0;
        Time.deltaTime = 0;
        FadeInOut.instance.SceneFadeInOut("SampleScene2");
        fade.SendMessage("Update");
        Assert.True(overlay.alpha > 0);
        // One Update raises alpha to 0.04 and loads no scene yet.
        Assert.Equal("SampleSceneMenu", Scene);

        for (int i = 0; i < 24; i++)
            fade.SendMessage("Update");
        // 24 more Updates make 25 steps of 0.04 and land exactly on 1, since MoveTowards snaps to
        // its target within one step; only then does the scene load and timeScale return to 1.
        Assert.Equal(1f, overlay.alpha);
        Assert.Equal(("SampleScene2", 1f), (Scene, Time.timeScale));

        // Faded then fades the new scene back in to alpha 0.
        Faded();
        Assert.Equal(0f, overlay.alpha);
    }
}
