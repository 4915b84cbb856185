/*
 * Starts each first-run scene through Play with a fresh save or one made by Play.Player, then
 * checks the scene it hands on to and the text it shows.
 */
using UnityEngine;
using Xunit;

// The first run: Splash, GameSplash, Story, SelectCharacter and BeforeGame.
public class FirstRunTests
{
    [Fact]
    public void SplashPlaysItsStagesAndLoadsGameSplash()
    {
        Play play = new Play();
        // Start runs Splash to its end, so the scene has already moved to GameSplash while the
        // splash music still plays from music player 0.
        play.Start("Splash");
        Assert.Equal("GameSplash", play.scene);
        MusicPlayer music = MusicMixer.getMusicPlayer(0);
        Assert.True(music.isPlaying());
        Assert.Equal("Music/SplashScreen", music.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void ANewPlayerTapsToStartTheStory()
    {
        Play play = new Play();
        play.Start("GameSplash");
        play.Do("tap TouchToStart");
        Assert.Equal("Story", play.scene);
    }

    [Fact]
    public void APlayerAwayTravellingGoesStraightToTravellingFromGameSplash()
    {
        // A save with a trip under way skips both the tap and the story.
        Play play = Play.Player(p => p.doTravel(TravelData.DURATION.HOUR_1));
        play.Start("GameSplash");
        Assert.Equal("Travelling", play.scene);
    }

    [Fact]
    public void TheStoryShowsThreeLinesOnTapsThenSelection()
    {
        Play play = new Play();
        // Start returns the first screen, and each tap on Next returns the next one.
        string screen = play.Start("Story");
        Assert.Contains("StoryText: " + SystemManager.getTranslateText("Story.Manager.Story1"), screen);
        Assert.Contains("StoryText: " + SystemManager.getTranslateText("Story.Manager.Story2"), play.Do("tap Next"));
        Assert.Contains("StoryText: " + SystemManager.getTranslateText("Story.Manager.Story3"), play.Do("tap Next"));
        // A tap after the third line leaves the story.
        play.Do("tap Next");
        Assert.Equal("SelectCharacter", play.scene);
    }

    [Fact]
    public void SelectionWrapsAroundAndHatchingFillsTheFirstSlot()
    {
        Play play = new Play();
        string screen = play.Start("SelectCharacter");
        Assert.Contains("NameplateText: " + CharacterData.DATA[(int)CharacterData.CHARACTER_TYPE.CT_0_FAIRY_H_COMMON].name, screen);
        play.Do("tap RightArrow");
        // A tap on the screen leaves a touch effect behind.
        Assert.NotNull(GameObject.Find("MouseTouchedEffect(Clone)"));
        screen = play.Do("swipe left");
        CharacterData orc = CharacterData.DATA[(int)CharacterData.CHARACTER_TYPE.CT_0_ORC_H_COMMON];
        Assert.Contains("NameplateText: " + orc.name, screen);
        Assert.Contains("DescriptionText: " + SystemManager.getTranslateText(orc.description), screen);

        // Hatching puts the shown slime into Slot A and saves firstPlay as false.
        screen = play.Do("tap HatchButton");
        Assert.Contains("MessageText: " + orc.name + " is assign to slot Slot A", screen);
        PlayerProgress saved = Play.Saved();
        Assert.False(saved.firstPlay);
        Assert.Equal(orc.name, saved.getSlot(0).characterProgress.name);
        play.Do("tap OkButton");
        Assert.Equal("Game", play.scene);
    }

    [Fact]
    public void BeforeGameSendsAPlayerAtHomeToGame()
    {
        // AtHome starts at BeforeGame, which routes a player at home on to Game.
        Assert.Equal("Game", Play.AtHome().scene);
    }
}
