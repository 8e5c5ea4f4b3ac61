using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

// One class: the engine and the store stand-in are process-wide.
public class LicenceTests
{
    [DllImport("baKno")] static extern void AuthorizeForTests(int on);
    [DllImport("baKno")] static extern int EndIntelEvent();
    [DllImport("baKno")] static extern int GetIntelADPStatus();

    static string Text => Application.objects[0].components.OfType<GUIText>().Single().text;

    /// <summary>
    /// xUnit constructs the class anew for each test, so the level builders are registered again
    /// before every run.
    /// </summary>
    public LicenceTests() { Program.Levels(); }

    [Fact]
    public void UnpaidLaunchShowsTheErrorAndQuits()
    {
        AuthorizeForTests(0);
        // The 100-frame bound ends the run even if Quit is never called; Run returns true only
        // when Quit was called.
        Assert.True(Application.Run("Intro", 100));
        Assert.Equal("Error: Application is not authorized to run.", Text);
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void AuthorizedLaunchBeginsTheEventAndLoadsSceneX()
    {
        AuthorizeForTests(1);
        EndIntelEvent();
        Application.Run("Intro", 10);
        Assert.Equal("SceneX", Application.loadedLevelName);
        Assert.Equal(0, EndIntelEvent());
    }

    [Fact]
    public void SceneXRecheckClearsTheTextOrShowsTheErrorAndQuits()
    {
        AuthorizeForTests(1);
        Application.Run("Intro", 10);
        Assert.Equal("", Text);
        Assert.False(Appstore.showerror);
        AuthorizeForTests(0);
        Assert.True(Application.Run("SceneX", 100));
        Assert.Equal("Error: Application is not authorized to run.", Text);
        Assert.True(Appstore.showerror);
    }

    [Fact]
    public void QuitDisconnectsAndEndsTheEventInGameOnly()
    {
        foreach (var level in new[] { "Game", "SceneX" })
        {
            AuthorizeForTests(1);
            EndIntelEvent();
            Application.Run("Intro", 10);
            Application.Run(level, 1);
            Application.Quit();
            Assert.NotEqual(5, GetIntelADPStatus());
            Assert.Equal(level == "Game" ? 8 : 0, EndIntelEvent());
        }
    }
}
