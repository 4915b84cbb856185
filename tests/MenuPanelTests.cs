/*
 * Opens each menu panel from a home started in BeforeGame and checks the panel's text, the scene
 * objects it changes and the save. Slime Info lists the slots and watches or releases a slime.
 * Relocation buys and switches background scenes. Travel confirms a trip and moves to Travelling.
 * One test swaps a character's shared release bonus and restores it in a finally block.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu's slime info, relocation and travel panels, started from BeforeGame.
public class MenuPanelTests
{
    /// <summary>
    /// Each panel is reached by opening the menu first; the returned text is the screen after the
    /// panel button is tapped.
    /// </summary>
    private static string open(Play play, string button)
    {
        play.Do("tap MenuButton");
        return play.Do("tap " + button);
    }

    [Fact]
    public void SlimeInfoShowsEachSlotAndTappingOneWatchesIt()
    {
        // The slot plus item adds a second slot, so panel 2 is bought but empty and panel 3 is not
        // bought.
        Play play = Play.AtHome(p => p.inventory[(int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B] = 1);
        string screen = open(play, "SlimeInfoButton");
        Assert.Contains("SlimePanel1/NameText: PICKO", screen);
        Assert.Contains("SlimePanel2/NameText: -", screen);
        CharacterProgress picko = PlayerProgress.currentPlayerProgress.getSlot(0).characterProgress;
        Assert.Equal(picko.currentAttributeHungry / 100f, GameHost.Find("SlimePanel1/HungryBar").GetComponent<Image>().fillAmount, 3);
        Assert.Equal(1f, GameHost.Find("SlimePanel2").GetComponent<CanvasGroup>().alpha);
        // Bought slots show at full opacity and unbought ones at 0.35.
        Assert.Equal(0.35f, GameHost.Find("SlimePanel3").GetComponent<CanvasGroup>().alpha);

        // An unbought slot does nothing; a bought one gets the camera and closes the menu.
        Assert.Contains("SlimePanel3", play.Do("tap SlimePanel3"));
        // The watched slot stays at 0 after tapping the unbought panel.
        Assert.Equal(0, PlayerProgress.currentPlayerProgress.activeSlotMonitoring);
        Assert.DoesNotContain("UIMenu", play.Do("tap SlimePanel2"));
        // The camera moves to slot 1's x of -6.25.
        Assert.Equal(-6.25f, GameHost.Find("Main Camera").transform.position.x, 3);
        // The new watched slot is saved.
        Assert.Equal(1, Play.Saved().activeSlotMonitoring);
    }

    [Fact]
    public void ReleasingASlimeAsksEmptiesItsSlotAndGivesItsBonus()
    {
        Play play = Play.AtHome();
        open(play, "SlimeInfoButton");
        // Release asks first; NoButton leaves the slime in place.
        Assert.Contains("MessageText: Release Picko?", play.Do("tap SlimePanel1/ReleaseButton"));
        Assert.Contains("SlimePanel1/NameText: PICKO", play.Do("tap NoButton"));

        play.Do("tap SlimePanel1/ReleaseButton");
        string screen = play.Do("tap YesButton");
        Assert.Contains("MessageText: Your Slime has been released. It left you:", screen);
        // The release bonus shown is one fairy orb, which is added to the inventory.
        Assert.Contains("Orb - Fairy/Value: 1x", screen);
        Assert.Contains("SlimePanel1/NameText: -", play.Do("tap OkButton"));
        // The slime's scene object is removed along with the slot's progress.
        Assert.Empty(GameHost.Find("Characters").GetComponentsInChildren<CharacterScript>());
        PlayerProgress saved = Play.Saved();
        Assert.Null(saved.getSlot(0).characterProgress);
        Assert.Equal(1, saved.inventory[(int)ItemData.ITEM_TYPE.ORB_FAIRY_COMMON]);
    }

    [Fact]
    public void ANewSlimeInAReleaseBonusTakesAFreeSlotOrGoesBackToTheWild()
    {
        // CharacterData.DATA is shared by every test, so the bonus list is swapped here and
        // restored in the finally block whatever the asserts do.
        CharacterData picko = CharacterData.DATA[(int)CharacterData.CHARACTER_TYPE.CT_0_FAIRY_H_COMMON];
        BonusData[] bonus = picko.releaseBonus;
        // Two slime bonuses, both at 100f: an orc with 30 EP, then an elf with 0 EP.
        picko.releaseBonus = new[] {
            new BonusData(100f, CharacterData.CHARACTER_TYPE.CT_0_ORC_H_COMMON, 30),
            new BonusData(100f, CharacterData.CHARACTER_TYPE.CT_0_ELF_H_COMMON, 0)
        };
        try
        {
            Play play = Play.AtHome();
            open(play, "SlimeInfoButton");
            play.Do("tap SlimePanel1/ReleaseButton");
            play.Do("tap YesButton");
            // The first slime found is offered the slot that the release just emptied.
            Assert.Contains("You found Kipo! Take it home to Slot A?", play.Do("tap OkButton"));
            // Taking it fills the only slot, so the second slime has nowhere to go.
            Assert.Contains("You found Fle, but there is no empty slot for it.", play.Do("tap YesButton"));
            Assert.Contains("SlimePanel1/NameText: KIPO", play.Do("tap OkButton"));
            Assert.NotNull(GameHost.Find("Characters/0-Orc-H-C(Clone)"));
            // The new slime keeps the EP given in its bonus.
            Assert.Equal(30, Play.Saved().getSlot(0).characterProgress.currentEP);
        }
        finally
        {
            picko.releaseBonus = bonus;
        }
    }

    [Fact]
    public void RelocationBuysAndMovesToAScene()
    {
        // 1500 gold covers the 1,000 Backyard with 500 left.
        Play play = Play.AtHome(p => p.currentGold = 1500);
        string screen = open(play, "RelocationButton");
        Assert.Contains("List/Forest/StatusText: Active", screen);
        Assert.Contains("List/Backyard/StatusText: 1,000 Gold", screen);
        Assert.Contains("List/Coming Soon/StatusText: Not Available", screen);
        Assert.EndsWith("Display/Backyard", GameHost.Find("Backyard/Image").GetComponent<Image>().sprite.name);

        // Tapping an unowned scene offers to buy it at its price.
        screen = play.Do("tap Backyard");
        Assert.Contains("MessageText: Buy Backyard for your Slimes?", screen);
        Assert.Contains("PriceText: 1,000", screen);
        screen = play.Do("tap YesButton");
        Assert.Contains("GoldText: 500", screen);
        Assert.Contains("List/Backyard/StatusText: Owned", screen);
        // Buying does not move the home; the Forest stays active.
        Assert.Equal("Forest", GameHost.Find("Background").GetComponentInChildren<BackgroundSceneScript>().getData().name);

        GameObject slime = GameHost.Find("Characters/0-Fairy-H-C(Clone)");
        // The slime is moved off its spot so the next check shows that switching scenes places it
        // anew.
        slime.transform.position = Vector3.zero;
        // Tapping an owned scene switches to it without a prompt.
        screen = play.Do("tap Backyard");
        Assert.Contains("List/Forest/StatusText: Owned", screen);
        Assert.Contains("List/Backyard/StatusText: Active", screen);
        Assert.Equal("Backyard", GameHost.Find("Background").GetComponentInChildren<BackgroundSceneScript>().getData().name);
        // In the Backyard the slime is placed at x -12.5.
        Assert.Equal(new Vector3(-12.5f, -2.5f, 0), slime.transform.position);
        Assert.Equal((int)BackgroundSceneData.SCENE_TYPE.BACKYARD, Play.Saved().activeBackgroundSceneType);
    }

    [Fact]
    public void RelocationRefusesWhatCannotBeHad()
    {
        // 999 gold is one short of the Backyard's 1,000.
        Play play = Play.AtHome(p => p.currentGold = 999);
        open(play, "RelocationButton");
        // Coming Soon and the active Forest open no popup.
        Assert.DoesNotContain("PopUpMessage", play.Do("tap Coming Soon"));
        Assert.DoesNotContain("PopUpMessage", play.Do("tap Forest"));
        play.Do("tap Backyard");
        // The purchase fails at the confirm, and no gold is taken.
        Assert.Contains("MessageText: Failed to buy.", play.Do("tap YesButton"));
        play.Do("tap OkButton");
        PlayerProgress saved = Play.Saved();
        Assert.Equal(999, saved.currentGold);
        Assert.False(saved.isBoughtScene((int)BackgroundSceneData.SCENE_TYPE.BACKYARD, false));
    }

    [Fact]
    public void TravelAsksThenGoesOnTheChosenTrip()
    {
        Play play = Play.AtHome();
        string screen = open(play, "TravelButton");
        Assert.Contains("List/1 Hour/Text: 1 Hour", screen);
        Assert.Contains("List/3 Hours/Text: 3 Hours", screen);
        Assert.Contains("List/8 Hours/Text: 8 Hours", screen);

        // Each trip asks to confirm; NoButton keeps the player home.
        Assert.Contains("MessageText: Go travelling for 3 Hours?", play.Do("tap 3 Hours"));
        play.Do("tap NoButton");
        Assert.Equal("Game", play.scene);
        Assert.False(PlayerProgress.currentPlayerProgress.isTravelling());

        play.Do("tap 3 Hours");
        // The countdown reads 2:59:5x right after leaving, just under the three hours chosen.
        Assert.Contains("RemainingCountdown: 2:59:5", play.Do("tap YesButton"));
        Assert.Equal("Travelling", play.scene);
        // The chosen duration is saved as the active trip.
        Assert.Equal((int)TravelData.DURATION.HOUR_3, Play.Saved().activeTravel);
    }
}
