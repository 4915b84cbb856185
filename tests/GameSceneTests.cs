/*
 * Starts the Game scene, mostly through BeforeGame, with saves built by Play.Player. The tests
 * read the HUD, tutorial, daily login and menu state from the returned screen text and from named
 * scene objects. atFirstStart is set where the tutorials are checked. Escape is fed as single
 * presses or as a held key to check that each press closes one layer of UI. Saves in a first-play
 * or travelling state are sent on to GameSplash or Travelling instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Game scene: the start with its tutorials and daily login, the menu and Escape, and where a
// save in another state goes.
public class GameSceneTests
{
    /// <summary>
    /// Only the end of the sprite name is compared, as in Click Slime.
    /// </summary>
    private static string tutorialShown()
    {
        return GameHost.Find("TutorialImage").GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void StartShowsTheHomeThenTutorialsAndDailyLoginThenTheSlime()
    {
        // The slime moves from slot 0 to slot 1 and the camera watches slot 1, so the start must
        // place both for a slot other than the first.
        Play play = Play.Player(p => {
            p.currentGold = 120;
            p.currentXen = 7;
            // The slot plus item gives a second slot, shown as 1/2 below.
            p.inventory[(int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B] = 1;
            p.inventory[(int)ItemData.ITEM_TYPE.SCENE_BACKYARD] = 1;
            p.activeBackgroundSceneType = (int)BackgroundSceneData.SCENE_TYPE.BACKYARD;
            // Slot 1 is assigned before slot 0 is emptied, since the slime is read from slot 0.
            p.getSlot(1).assignCharacter(p.getSlot(0).characterProgress);
            p.getSlot(0).assignCharacter(null);
            p.activeSlotMonitoring = 1;
        }, atFirstStart: true);
        string screen = play.Start("BeforeGame");
        Assert.Equal("Game", play.scene);
        Assert.Contains("GoldText: 120", screen);
        Assert.Contains("XenText: 7", screen);
        Assert.Contains("SlotText: 1/2", screen);
        Assert.Equal("Backyard", GameHost.Find("Background").GetComponentInChildren<BackgroundSceneScript>().getData().name);

        // The six tutorials come in this order, each closed by one tap on TutorialTouch.
        foreach (string tutorial in new[] { "Click Slime", "Give Item 1", "Give Item 2", "Travel 1", "Travel 2", "Travel 3" })
        {
            Assert.EndsWith(tutorial, tutorialShown());
            screen = play.Do("tap TutorialTouch");
        }
        // After the last tutorial, the daily login popup is up with its claim button.
        Assert.DoesNotContain("Tap to continue", screen);
        Assert.Contains("ClaimButton/Text: Claim", screen);
        play.Do("tap ClaimButton");
        screen = play.Do("tap OkButton");

        // Slot 1's slime stands at x -6.25, and the camera follows it there while keeping its z at
        // -10.
        Assert.Equal(new Vector3(-6.25f, -2.5f, 0), GameHost.Find("Characters/0-Fairy-H-C(Clone)").transform.position);
        Assert.Equal(new Vector3(-6.25f, 0, -10), GameHost.Find("Main Camera").transform.position);
        CharacterProgress slime = PlayerProgress.currentPlayerProgress.getSlot(1).characterProgress;
        Assert.Contains("ExperienceText: " + slime.currentEP + " / 1000 (", screen);
        // The happy bar's fill is the attribute over 100, compared to three decimal places.
        Assert.Equal(slime.currentAttributeHappy / 100f, GameHost.Find("AttributeBar/HappyBar").GetComponent<Image>().fillAmount, 3);
        // The insurance button is usable once the start has finished.
        Assert.True(GameHost.Find("InsuranceButton").GetComponent<Button>().interactable);

        PlayerProgress saved = Play.Saved();
        TutorialProgress tutorials = saved.tutorialProgress;
        Assert.True(tutorials.alreadyTutorialClickSlime && tutorials.alreadyTutorialGiveItem && tutorials.alreadyTutorialTravelling);
        // A new slime's clocks start in the save, so the time away from now on counts.
        Assert.NotNull(saved.getSlot(1).characterProgress.lastSimulationTime);
    }

    [Fact]
    public void ATutorialSavedAsDoneIsSkipped()
    {
        // With the first tutorial saved as done, the first image shown is the second tutorial.
        Play play = Play.Player(p => p.tutorialProgress.alreadyTutorialClickSlime = true, atFirstStart: true);
        play.Start("Game");
        Assert.EndsWith("Give Item 1", tutorialShown());
    }

    [Fact]
    public void AnUnownedSavedSceneFallsBackToTheForest()
    {
        // The Backyard is made active without having been bought.
        Play play = Play.Player(p => p.activeBackgroundSceneType = (int)BackgroundSceneData.SCENE_TYPE.BACKYARD);
        play.Start("Game");
        Assert.Equal("Forest", GameHost.Find("Background").GetComponentInChildren<BackgroundSceneScript>().getData().name);
        // The fallback is saved too, so the save no longer points at the unowned scene.
        Assert.Equal((int)BackgroundSceneData.SCENE_TYPE.FOREST, Play.Saved().activeBackgroundSceneType);
    }

    [Fact]
    public void DailyLoginGrantsTheDayPrizeOncePerDay()
    {
        // A last claim at DateTime.MinValue makes today's claim due.
        Play play = Play.Player(p => p.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.MinValue);
        string screen = play.Start("Game");
        // The day 1 prize is read from the drawn bonus list, so the test holds whatever was drawn.
        int prize = ((BonusCurrency)PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[0]).value;
        Assert.Contains("Day1/Text: " + prize, screen);

        screen = play.Do("tap ClaimButton");
        Assert.Contains("MessageText: Daily login rewards", screen);
        Assert.Contains("/Value: " + prize, screen);
        // Gold shows the prize alone, since the save started with no gold.
        Assert.Contains("GoldText: " + prize, screen);
        Assert.DoesNotContain("Day1/Text", screen);
        play.Do("tap OkButton");

        // A second start on the same day offers no claim and shows the slime.
        screen = play.Start("Game");
        Assert.DoesNotContain("Claim", screen);
        DailyLoginProgress daily = PlayerProgress.currentPlayerProgress.dailyLoginProgress;
        // The claim advanced the day to DAY2 and recorded today.
        Assert.Equal((int)DailyLoginPopUp.DAY.DAY2, daily.loginBonusDay);
        Assert.Equal(DateTime.Today, daily.lastLoginBonusRedeemed);
        Assert.Equal(prize, PlayerProgress.currentPlayerProgress.currentGold);
        Assert.NotNull(GameHost.Find("0-Fairy-H-C(Clone)"));
    }

    [Fact]
    public void AfterDaySevenTheNextLoginDrawsANewWeek()
    {
        // Seven Xen prizes of 1000 to 1006, so the day 7 prize is 1006 and a new draw can be told
        // apart from them.
        Bonus[] week = new Bonus[7];
        for (int i = 0; i < week.Length; i++) week[i] = new BonusCurrency(CurrencyData.CURRENCY_TYPE.XEN, 1000 + i);
        Play play = Play.Player(p => {
            p.dailyLoginProgress.loginBonusDay = (int)DailyLoginPopUp.DAY.DAY7;
            p.dailyLoginProgress.objectBonus = week;
            // Day 7 was last claimed yesterday, so day 7 is due.
            p.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today.AddDays(-1);
        });
        string screen = play.Start("Game");
        // Only unclaimed days are listed: day 6 is gone and day 7 shows its prize.
        Assert.DoesNotContain("Day6/Text", screen);
        Assert.Contains("Day7/Text: 1006", screen);
        play.Do("tap ClaimButton");
        play.Do("tap OkButton");
        // Xen goes from 0 to 1006, and the day wraps back to DAY1.
        Assert.Equal(1006, PlayerProgress.currentPlayerProgress.currentXen);
        Assert.Equal((int)DailyLoginPopUp.DAY.DAY1, PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay);

        // The next day: seven papers from a new draw.
        PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today.AddDays(-1);
        // Saving here makes the next Start load the backdated claim time.
        SaveLoad.Save();
        screen = play.Start("Game");
        for (int day = 1; day <= 7; day++) Assert.Contains("Day" + day + "/Text: ", screen);
        // None of the planted 1000 to 1006 prizes remain.
        Assert.DoesNotContain("/Text: 100", screen);
    }

    [Fact]
    public void MenuClosesOnItsBackdropAndEscapeStepsBackThenAsksToQuit()
    {
        Play play = Play.AtHome();
        Assert.Contains("SlimeInfoButton/Text: Slime Info", play.Do("tap MenuButton"));
        // Tapping the menu's backdrop closes it.
        Assert.DoesNotContain("UIMenu", play.Do("tap UIMenu/BlackScreen"));
        play.Do("tap MenuButton");
        Assert.Contains("PanelSettings/HelpButton/Text: Help", play.Do("tap SettingsButton"));
        Assert.DoesNotContain("UIMenu", play.Do("tap PanelSettings/CloseButton"));
        // Escape held down acts once: the menu closes, and no quit prompt follows.
        play.Do("tap MenuButton");
        // Holding Escape for 0.6 seconds closes the menu once and opens no quit prompt.
        Assert.DoesNotContain("UIMenu", play.Hold(KeyCode.Escape, 0.6f));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<PopUpMessage>());

        play.Do("tap MenuButton");
        Assert.Contains("Donate(Clone)/Panel", play.Do("tap XenButton"));
        // Escape closes the top layer only. The first press closes the Donate panel and leaves the
        // menu; the next closes the menu; the third, with nothing open, asks to quit.
        string screen = play.Do("key escape");
        Assert.DoesNotContain("Donate", screen);
        Assert.Contains("Slime Info", screen);
        Assert.DoesNotContain("UIMenu", play.Do("key escape"));
        Assert.Contains("MessageText: Say Goodbye to your Slime ?", play.Do("key escape"));
        // With a popup open Escape does nothing.
        play.Do("key escape");
        // The press made while the prompt was open added no second prompt.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PopUpMessage>());
        play.Do("tap YesButton");
        // The quit is recorded on the test host.
        Assert.True(play.host.quit);
    }

    [Fact]
    public void AFirstPlaySaveGoesToGameSplashAndATripToTravelling()
    {
        Play play = new Play();
        // A new save still in its first play is sent to GameSplash.
        play.Start("Game");
        Assert.Equal("GameSplash", play.scene);

        play = Play.Player(p => p.doTravel(TravelData.DURATION.HOUR_1));
        play.Start("Game");
        Assert.Equal("Travelling", play.scene);
    }
}
