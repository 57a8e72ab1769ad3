/*
 * Tests that start the example game on a fresh save folder, drive it with typed commands through
 * Game.Run, and check two things: the printed log, and scene components that Game.Component
 * reaches by object path and reads through dynamic members.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DemoTests
{
    [Fact]
    public void SecurePlayerPrefsGiveBackWhatWasStored()
    {
        using var save = new SaveFolder();
        string log = new Game(save.Path).Run("load 2", "wait 0.1");
        // The printed values must appear as these lines, in this order, joined by single newlines.
        Assert.Contains("0.1\nTrue\n100\namazing!\nTrue\n10\ntester\n", log);
    }

    [Fact]
    public void BitStrapFindsInactiveParentsAndKeepsTheGraphsLinks()
    {
        using var save = new SaveFolder();
        var game = new Game(save.Path);
        // Runs the two example methods by name, in this order, on the example scene that "load 2"
        // loads.
        string log = game.Run("load 2", "ComponentExtensionsExample.GetComponentInParentIncludingInactive",
            "GameObjectExtensionsExample.GetComponentInParentIncludingInactive");
        Assert.Contains("MyGraph copy: node (0, 0) value 1 input none; node (1, 0) value 2 input node 1; node (2, 1) value 3 input node 1", log);
        Assert.Contains("Found component 'Body A (UnityEngine.Rigidbody)'", log);
        Assert.Contains("Found component 'Body B (UnityEngine.Rigidbody)'", log);
        // The search found Body A, and its object still has activeSelf false afterwards, so
        // finding a component this way does not switch it on.
        Assert.False((bool)game.Component("Body A", "UnityEngine.Rigidbody").gameObject.activeSelf);
    }

    [Fact]
    public void SceneBehavioursAnimateRotateStopAndHideThemselves()
    {
        using var save = new SaveFolder();
        // Start lets one second pass, so the scene has already run before the baseline values
        // below are read.
        var game = Game.Start(save, 250);
        dynamic person = game.Component("Environment/Stage 3/People/Person 1", "UnityEngine.Animator");
        Assert.Equal(new[] { "Wave_t" }, (IEnumerable<string>)person.triggers);
        dynamic hidden = game.Component("Environment/Stage 1/People/Person 1", "UnityEngine.Animator");
        dynamic thunder = game.Component("Environment/Stage 12/Thunder", "UnityEngine.ParticleSystem");
        Assert.True((bool)thunder.isPlaying);
        dynamic sign = game.Component("Environment/Stage 8/Sign", "UnityEngine.Transform");
        // The sign's y angle is read after the start second, so only later turning counts against
        // it.
        float turned = sign.eulerAngles.y;

        string screen = game.Run("wait 3.2", "GameController.Tap", "IdleTextGeneralContainer.DisplayIdleText +5 1,2,3",
            "TutorialHandView.Tap", "TutorialHandView.Swipenext", "SetNotActive.NotActive", "GEAnim.MoveIn", "show");
        Assert.Equal(new[] { "Wave_t", "Wave_t" }, (IEnumerable<string>)person.triggers);
        Assert.Equal(new[] { "Wipe_t" }, (IEnumerable<string>)hidden.triggers);
        Assert.False((bool)thunder.isPlaying);
        Assert.False((bool)game.Component("Environment/Stage 12/Thunder", "CFX_Demo_Translate").enabled);
        // Expects 90 degrees per second over the 3.2 seconds waited, i.e. 288 degrees on top of
        // the earlier angle, wrapped past 360, within one degree; for example, a baseline of 100
        // gives (100 + 288) % 360 = 28.
        Assert.Equal((turned + 3.2f * 90f) % 360f, (float)sign.eulerAngles.y, 1.0);
        Assert.Contains("GUI/Tap Texts/Text 1: +7", screen);
        Assert.Contains("Overlay/Idle Text General/Text: +5", screen);
        Assert.Equal(new[] { "up_t" }, (IEnumerable<string>)game.Component("Overlay/Idle Text General/Text", "UnityEngine.Animator").triggers);
        Assert.Equal(new[] { "tap_t", "next_t" }, (IEnumerable<string>)game.Component("GUI/Tutorial Hand", "UnityEngine.Animator").triggers);
        Assert.False((bool)game.Component("Environment/Stage 1/Dust", "SetNotActive").gameObject.activeSelf);
        dynamic icons = game.Component("GUI/Top/Prestige Icons", "GEAnim");
        Assert.True((bool)icons.initialized);
        Assert.True((bool)icons.movedIn);

        // After 1.3 more seconds, both the tap text and the idle text have disappeared from the
        // screen.
        screen = game.Run("wait 1.3", "show");
        Assert.DoesNotContain("Tap Texts/Text 1", screen);
        Assert.DoesNotContain("Idle Text General/Text", screen);
        game.Run("GameController.UpgradeIdle");
        // Takes ten samples 0.1 s apart after one idle upgrade; the idle texts must be present in
        // some samples and absent in others, so they appear and vanish within that second.
        var samples = Enumerable.Range(0, 10).Select(i => game.Run("wait 0.1", "show").Contains("Overlay/Idle Texts/")).ToList();
        Assert.Contains(true, samples);
        Assert.Contains(false, samples);
    }
}
