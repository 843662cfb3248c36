/*
 * Checks that the Loading scene hands over to the City scene after exactly one engine step.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void LoadingHandsOnToCityAfterItsFirstFrame()
    {
        Start.NewGame();
        Engine.Reset();
        Engine.Start("Loading");
        Assert.Equal("Loading", Engine.CurrentScene);
        Engine.Step();
        Assert.Equal("City", Engine.CurrentScene);
    }
}
