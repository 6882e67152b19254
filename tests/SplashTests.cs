/*
 * Checks the splash scene from Levels.Build(0): on a first run it shows DalraTra, then Institutos,
 * and asks for level 1 only after both; with StartedBefore saved it asks for level 1 in its first
 * frame.
 */
using UnityEngine;
using Xunit;

public class SplashTests : PlayerTest
{
    [Fact]
    public void FirstRunShowsBothLogosThenAsksForTheMainScene()
    {
        Levels.Build(0);
        Scene.Step(0.1f);
        Assert.True(Shown("DalraTra"));
        Assert.False(Shown("Institutos"));

        // Thirty steps of 0.1 advance three seconds.
        for (int i = 0; i < 30; i++) Scene.Step(0.1f);
        Assert.False(Shown("DalraTra"));
        Assert.True(Shown("Institutos"));
        Assert.Null(Application.levelToLoad);

        for (int i = 0; i < 30; i++) Scene.Step(0.1f);
        Assert.Equal(1, Application.levelToLoad);
    }

    [Fact]
    public void LaterRunAsksForTheMainSceneInItsFirstFrame()
    {
        PlayerPrefs.SetInt("StartedBefore", 1);
        Levels.Build(0);
        Scene.Step(0.1f);
        Assert.Equal(1, Application.levelToLoad);
    }
}
