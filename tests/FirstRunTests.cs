using Xunit;

public class FirstRunTests
{
    [Fact]
    public void SplashPlaysItsStagesAndLoadsGameSplash()
    {
        Play play = new Play();
        play.Start("Splash");
        Assert.Equal("GameSplash", play.scene);
    }
}
