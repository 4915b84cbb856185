/*
 * Tests drive the Travelling scene through the Play harness. `travelling` builds a save that is
 * partway through or past the end of a trip, starts it from BeforeGame and checks that it opens in
 * Travelling. `toGame` runs one command and checks that both the scene and the saved progress show
 * the player home. Each test reads the screen text returned by `Do`, taps buttons, and checks
 * gold, the scene or the host's quit flag.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

// The Travelling scene: a trip's countdown, coming home at its end or early, and Escape.
public class TravellingTests
{
    // A save away on a trip that began minutesAgo minutes ago, started from BeforeGame.
    private static Play travelling(TravelData.DURATION duration, double minutesAgo)
    {
        Play play = Play.Player(p => {
            p.doTravel(duration);
            // Backdating the start makes the trip look partly or fully elapsed without waiting.
            p.beginTimeTravel = DateTime.Now.AddMinutes(-minutesAgo);
        });
        play.Start("BeforeGame");
        Assert.Equal("Travelling", play.scene);
        return play;
    }

    // The saved progress once back home.
    private static PlayerProgress toGame(Play play, string command)
    {
        play.Do(command);
        Assert.Equal("Game", play.scene);
        PlayerProgress saved = Play.Saved();
        Assert.False(saved.isTravelling());
        return saved;
    }

    [Fact]
    public void AFinishedTripGivesItsBonusAndGoesHome()
    {
        Play play = travelling(TravelData.DURATION.HOUR_1, 90);
        // Ninety minutes into a one-hour trip is past its end, so the countdown stops at zero
        // rather than going negative.
        Assert.Contains("RemainingCountdown: 0:00:00", play.Do("show"));

        Assert.Contains("Your slimes are back with goodies!", play.Do("tap BackButton"));
        int gold = PlayerProgress.currentPlayerProgress.currentGold;
        // One hour: 10 to 25 gold always, another 10 to 25 on half the rolls.
        Assert.InRange(gold, 10, 50);

        // The saved gold must match the in-memory gold, so the reward is written to the save on
        // the way home.
        Assert.Equal(gold, toGame(play, "tap OkButton").currentGold);
    }

    [Fact]
    public void AnUnfinishedTripShowsTimeLeftAndEndsEarlyWithNoReward()
    {
        Play play = travelling(TravelData.DURATION.HOUR_3, 30);
        // 180 minutes minus the 30 elapsed leaves 2:30:00, less the seconds that ran during setup,
        // hence 2:29 with any seconds value.
        Assert.Matches(new Regex("RemainingCountdown: 2:29:[0-5][0-9]\n"), play.Do("show"));

        Assert.Contains("Cancel the travel?", play.Do("tap BackButton"));
        play.Do("tap NoButton");
        Assert.Equal("Travelling", play.scene);
        Assert.True(PlayerProgress.currentPlayerProgress.isTravelling());

        Assert.Contains("Cancel the travel?", play.Do("tap BackButton"));
        // Gold of 0 after cancelling shows that no reward was added.
        Assert.Equal(0, toGame(play, "tap YesButton").currentGold);
    }

    [Fact]
    public void EscapeAsksToQuitOnce()
    {
        Play play = travelling(TravelData.DURATION.HOUR_1, 30);
        play.Do("key escape");
        string screen = play.Do("key escape");
        // Two presses in a row must leave exactly one quit prompt on screen, not two stacked ones.
        Assert.Single(Regex.Matches(screen, "Quit the game\\?"));

        play.Do("tap NoButton");
        // Answering No leaves quit unset, and a fresh Escape reopens the prompt so Yes can be
        // tested.
        Assert.False(play.host.quit);
        play.Do("key escape");
        play.Do("tap YesButton");
        Assert.True(play.host.quit);
    }
}
