/*
 * Checks the splash and the main menu by driving Play with typed commands, then reading the active
 * scene, the objects it finds and the text written to Play.Screen.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashShowsTheTeamAtThreeSecondsAndTheMenuAtSix()
    {
        Play.Start("Mirerel");
        // At 5.9 s the team line stamped 3.02 has been written, but the switch at 6.02 has not
        // happened; another 0.2 s carries the clock past it.
        Play.Do("wait 5.9");
        Assert.Contains("[3.02] Mirerel sprite team", Play.Screen);
        Assert.Equal("Mirerel", Play.Scene);
        Play.Do("wait 0.2");
        Assert.Contains("[6.02] scene MainMenu", Play.Screen);
    }

    [Fact]
    public void SplashSkipsOnAKeyOnlyAfterAboutFourSeconds()
    {
        Play.Start("Mirerel");
        // The b pressed at 2 s must not skip the splash, and the scene check at 4.2 s shows that
        // the press was not kept for later.
        Play.Do("wait 2", "b", "wait 2.2");
        Assert.Equal("Mirerel", Play.Scene);
        Play.Do("x");
        Assert.Equal("MainMenu", Play.Scene);
    }

    [Fact]
    public void MenuPanelsOpenAndGoBack()
    {
        Play.Start("MainMenu");
        Play.Do("wait 0.1", "click Credits");
        Assert.Null(Play.Find("MainPanel"));
        Assert.NotNull(Play.Find("CreditPanel"));
        Play.Do("click Back", "click How");
        Assert.NotNull(Play.Find("HowPanel"));
        Play.Do("click Back", "click Quit");
        Assert.NotNull(Play.Find("ConfirmPanel"));
        // The quit confirmation opens with No selected.
        Assert.Equal("No", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        Play.Do("click No");
        Assert.NotNull(Play.Find("MainPanel"));
        Assert.Null(Play.Find("ConfirmPanel"));
        // An unknown button name is only reported on the screen.
        Play.Do("click Nothing");
        Assert.Contains("no button Nothing", Play.Screen);
        Play.Do("click Quit", "click Yes");
        Assert.True(UnityEngine.Engine.QuitRequested);
        // Carriage returns are removed so the check holds whichever line ending the writer uses.
        Assert.EndsWith("quit\n", Play.Screen.Replace("\r", ""));
    }

    [Fact]
    public void MenuStartsTheTutorialOrTheGame()
    {
        Play.Start("MainMenu");
        Play.Do("click Game");
        Assert.Equal("Gridlock", Play.Scene);
        Play.Start("MainMenu");
        Play.Do("click Start");
        Assert.Contains("scene TutorialLevel1", Play.Screen);
    }
}
