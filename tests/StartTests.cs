/*
 * Checks that Game.Start opens the main scene with the given starting gold, and that a new Game on
 * the same folder resumes what the first session saved.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheMainSceneAndASecondStartResumes()
    {
        using var save = new SaveFolder();
        // Starting gold of 20000 shows as 20.0 K. Building the Big House later leaves 8.0 K, so it
        // cost about 12 K.
        var first = Game.Start(save, 20000);
        string screen = first.Run("show");
        Assert.Contains("GUI/Top/Building: House", screen);
        Assert.Contains("GUI/Top/Gold: 20.0 K", screen);
        Assert.Contains("GUI/Top/Gold Per Sec: 0 PER SEC", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Gems: 0", screen);
        Assert.Contains("GUI/Top/Prestige Icons/Prestige: 1", screen);
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 1", screen);
        Assert.Contains("GUI/Bottom General/Tap Upgrade/Cost: 180", screen);
        Assert.Contains("GUI/Arrows/Next: >", screen);
        Assert.DoesNotContain("GUI/Arrows/Previous", screen);
        first.Run("GameController.NextBuilding", "wait 1.5", "GameController.Build", "quit");

        var second = new Game(save.Path);
        screen = second.Run("wait 1", "show");
        Assert.Contains("GUI/Top/Gold: 8.0 K", screen);
        // The resumed session finds the Big House built, with its tap skill at level 1.
        screen = second.Run("GameController.NextBuilding", "wait 1.5", "show");
        Assert.Contains("GUI/Top/Building: Big House", screen);
        Assert.Contains("GUI/Bottom General/Tap Level: LVL 1", screen);
    }
}
