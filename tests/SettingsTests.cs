/*
 * Drives the settings panel and the donate popup with typed commands on a GameHost, and reads the
 * screen text each command returns as lines of "path: text". Each test starts a returning player
 * at home through Play.AtHome and opens the panel from the menu. Some tests change process-wide
 * state: the language, the Social sign-in flag and the purchase flag on
 * UnityEngine.Purchasing.StandInStore. They set it back in finally blocks, because tests run one
 * at a time and share that state.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The settings panel (language, help, credit, tutorial and save reset, cloud save and load) and the
// donate popup behind the XEN button.
public class SettingsTests
{
    /// <summary>
    /// The panel opens in two taps, the menu first. run is the Do of whichever host is meant, which
    /// lets the language test use the helper on its second host too.
    /// </summary>
    private static string settings(Func<string, string> run)
    {
        run("tap MenuButton");
        return run("tap SettingsButton");
    }


    /// <summary>
    /// Reads the toggle's live isOn from the scene object, which the screen text doesn't give.
    /// </summary>
    private static bool on(string toggle) { return GameHost.Find(toggle).GetComponent<Toggle>().isOn; }

    [Fact]
    public void ALanguageSwitchRelabelsTheButtonsAndIsKeptAfterARestart()
    {
        // English is restored in finally, so a failure partway through doesn't leave later tests,
        // which expect English labels, reading Indonesian.
        try
        {
            Play play = Play.AtHome();
            string screen = settings(play.Do);
            Assert.Contains("PanelSettings/HelpButton/Text: Help", screen);
            Assert.True(on("ToggleEN") && !on("ToggleID"));

            screen = play.Do("tap ToggleID");
            Assert.Contains("PanelSettings/HelpButton/Text: Bantuan", screen);
            Assert.Contains("PanelSettings/ClearSaveDataButton/Text: Hapus Data Simpanan", screen);
            Assert.True(on("ToggleID") && !on("ToggleEN"));
            // The choice is stored under the default-language PlayerPrefs key, and that is what
            // the restart below reads back.
            Assert.Equal("id", PlayerPrefs.GetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE));

            // A restart: a new process loads English first, then the stored choice.
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
            // A second GameHost on the same data folder comes up in Indonesian even though the
            // language was just reset to English, which shows the stored choice was applied.
            GameHost again = new GameHost(play.data);
            again.Start("BeforeGame");
            screen = settings(again.Do);
            Assert.Contains("PanelMenu/SettingsButton/Text: Pengaturan", screen);
            Assert.Contains("PanelSettings/SaveCloudButton/Text: Simpan ke Cloud", screen);
            Assert.True(on("ToggleID") && !on("ToggleEN"));

            // Switching back relabels at once and writes "en" to the same key.
            Assert.Contains("PanelSettings/SaveCloudButton/Text: Save Cloud", again.Do("tap ToggleEN"));
            Assert.Equal("en", PlayerPrefs.GetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE));
        }
        finally
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
        }
    }

    [Fact]
    public void HelpListsEverySectionInOrderEachTitleOpensAndClosesItAndCreditOpens()
    {
        Play play = Play.AtHome();
        settings(play.Do);
        string screen = play.Do("tap HelpButton");
        // Gathers each help group's title in screen order; the 22 expected titles fix both which
        // sections exist and their order.
        string[] titles = Regex.Matches(screen, @"HelpGroups/HelpGroup\(Clone\)/Button/TitleText: (.*)").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "Slime", "Slime Interaction", "Basic Attribute", "Hungry", "Hygiene", "Health", "Happy",
            "Evolution Point", "Evolution", "Emoticon Expression", "Simulation", "Item", "Gold & XEN", "Slot", "Random Point",
            "Insurance Ticket", "Slime Info", "Relocation", "Travelling", "Encyclopedia", "Shop", "Settings" }, titles);
        // No ContentPanel yet, so every section starts closed.
        Assert.DoesNotContain("ContentPanel", screen);

        // A text section and a section of rows, in their order.
        play.Do("tap HelpGroup(Clone)/Button#1");
        // The #n suffix picks the nth button of that name, counting from 1: #1 is Slime and #12 is
        // Item. Both sections stay open together, so Slime's text and Item's rows show at once.
        screen = play.Do("tap HelpGroup(Clone)/Button#12");
        Assert.Contains("ContentPanel/ContentText: Slimes are your pets. Raise them well.", screen);
        string rows = string.Join("\n", Regex.Matches(screen, @"ContentPanel/Help-Content-1Image\(Clone\)/Text: (.*)").Select(m => m.Groups[1].Value));
        Assert.Equal("Use items to care for your slime.\nFood fills hunger.\nVitamins restore health.\nHygiene items clean your slime.\n"
            + "Potions restore several attributes.\nSpecial items give slots and other bonuses.", rows);
        // An open section's cursor is flipped with a y scale of -1.
        Assert.Equal(-1, GameHost.Find("HelpGroup(Clone)/Button/Cursor#12").transform.localScale.y);
        // Tapping the title again closes only Item, and Slime's text stays.
        screen = play.Do("tap HelpGroup(Clone)/Button#12");
        Assert.DoesNotContain("Food fills hunger.", screen);
        Assert.Contains("Slimes are your pets.", screen);

        play.Do("tap PanelHelp/CloseButton");
        settings(play.Do);
        // Credit replaces the settings panel, which is why the settings were reopened before the
        // tap.
        screen = play.Do("tap CreditButton");
        Assert.Contains("PanelCredit/CloseButton", screen);
        Assert.DoesNotContain("PanelSettings", screen);
    }

    [Fact]
    public void ResetTutorialAndClearSaveDataAskThenRestartFromTheSplash()
    {
        // The 50 gold marks the save, so each step can tell whether the file was kept or wiped.
        Play play = Play.AtHome(p => p.currentGold = 50);
        settings(play.Do);
        Assert.Contains("MessageText: Reset the tutorial?", play.Do("tap ResetTutorialButton"));
        string screen = play.Do("tap YesButton");
        // Resetting the tutorial goes straight into Game at the first tutorial image, whose sprite
        // name ends in "Click Slime", and the saved gold is untouched.
        Assert.Equal("Game", play.scene);
        Assert.Contains("TutorialTouch/Text: Tap to continue", screen);
        Assert.EndsWith("Click Slime", GameHost.Find("TutorialImage").GetComponent<Image>().sprite.name);
        Assert.Equal(50, Play.Saved().currentGold);

        settings(play.Do);
        Assert.Contains("MessageText: Clear all save data?", play.Do("tap ClearSaveDataButton"));
        play.Do("tap NoButton");
        Assert.Equal(50, Play.Saved().currentGold);
        // After No, the panel is still open, so the button is tapped again without reopening it.
        play.Do("tap ClearSaveDataButton");
        screen = play.Do("tap YesButton");
        // Clearing returns to GameSplash with a save that reads as a first play with 0 gold, and
        // touching to start then leads to Story.
        Assert.Equal("GameSplash", play.scene);
        Assert.Contains("TouchToStart/Text: Touch to Start", screen);
        Assert.True(Play.Saved().firstPlay);
        Assert.Equal(0, Play.Saved().currentGold);
        play.Do("tap TouchToStart");
        Assert.Equal("Story", play.scene);
    }

    [Fact]
    public void CloudSaveUploadsAndSavesThenLoadShowsTheCopyAndReplacesTheProgress()
    {
        // These values go into the live progress only, so the saved 120 after the upload shows
        // that a cloud save also saves locally.
        Play play = Play.AtHome();
        // Earned since the last local save.
        PlayerProgress.currentPlayerProgress.currentGold = 120;
        PlayerProgress.currentPlayerProgress.currentXen = 7;
        settings(play.Do);
        Assert.Contains("MessageText: Save your game to the cloud?", play.Do("tap SaveCloudButton"));
        Assert.Contains("MessageText: Saved to the cloud.", play.Do("tap YesButton"));
        Assert.Equal(120, Play.Saved().currentGold);
        play.Do("tap OkButton");

        PlayerProgress cloud = null;
        // The uploaded copy is read here to get its saveDateTime for the message checked below,
        // which relies on the callback having run by then.
        new GPGSSaveCloudOriginal().LoadSavedGame(Social.localUser, p => cloud = p);
        // The local save drops to 3 gold, so 120 after loading can only come from the cloud copy.
        PlayerProgress.currentPlayerProgress.currentGold = 3;
        SaveLoad.Save();

        Assert.Contains("MessageText: Load your game from the cloud?", play.Do("tap LoadCloudButton"));
        string screen = play.Do("tap YesButton");
        // Loading asks twice: once to start, then again after showing the copy's gold, XEN and
        // save time.
        Assert.Contains("MessageText: Cloud save found. Gold: 120 XEN: 7 Saved: " + cloud.saveDateTime + " Use this save?", screen);
        screen = play.Do("tap YesButton");
        Assert.Equal("Game", play.scene);
        Assert.Contains("GoldText: 120", screen);
        Assert.Contains("XenText: 7", screen);
        Assert.Equal(120, Play.Saved().currentGold);
    }

    [Fact]
    public void AFailedSignInAndAnEmptyCloudAreReported()
    {
        Play play = Play.AtHome();
        settings(play.Do);
        try
        {
            // With sign-in failing, both save and load report it. The flag is static, so finally
            // restores it for later tests.
            Social.signInSucceeds = false;
            play.Do("tap SaveCloudButton");
            Assert.Contains("MessageText: Sign-in failed.", play.Do("tap YesButton"));
            play.Do("tap OkButton");
            play.Do("tap LoadCloudButton");
            Assert.Contains("MessageText: Sign-in failed.", play.Do("tap YesButton"));
            play.Do("tap OkButton");
        }
        finally
        {
            Social.signInSucceeds = true;
        }
        // No cloud folder means the failed save wrote nothing, so a load with sign-in working
        // finds nothing and reports failure.
        Assert.False(Directory.Exists(Path.Combine(play.data, "cloud")));

        play.Do("tap LoadCloudButton");
        Assert.Contains("MessageText: Failed to load from the cloud.", play.Do("tap YesButton"));
    }

    [Fact]
    public void DonateAddsXenOnlyWhenTheStorePaysAndTheBackdropCloses()
    {
        Play play = Play.AtHome();
        try
        {
            Assert.Contains("Donate(Clone)/Panel/PouchButton/Text: XEN Pouch", play.Do("tap XenButton"));
            // With no payment flag set, the purchase fails as user-cancelled and XEN stays 0.
            string screen = play.Do("tap PouchButton");
            Assert.Contains("MessageText: OnPurchaseFailed: FAIL. PurchaseFailureReason: UserCancelled", screen);
            Assert.Contains("XenText: 0", screen);
            play.Do("tap OkButton");

            // The flag is set again before each purchase meant to be paid. The box gives 65 XEN
            // with a bonus panel, the pouch 5 more for 70, and the save holds 70.
            UnityEngine.Purchasing.StandInStore.payNextPurchase = true;
            screen = play.Do("tap BoxButton");
            Assert.Contains("PanelBonus/MessageText: Donation Successfull ! Thank you very much ! You also receive 65 XEN.", screen);
            Assert.Contains("PanelBonus/ItemIconContainer/Value: 65", screen);
            Assert.Contains("XenText: 65", screen);
            play.Do("tap OkButton");

            UnityEngine.Purchasing.StandInStore.payNextPurchase = true;
            Assert.Contains("XenText: 70", play.Do("tap PouchButton"));
            Assert.Equal(70, Play.Saved().currentXen);
            play.Do("tap OkButton");
        }
        finally
        {
            UnityEngine.Purchasing.StandInStore.payNextPurchase = false;
        }
        // Tapping the dark backdrop behind the popup closes it.
        Assert.DoesNotContain("Donate", play.Do("tap Donate(Clone)/BlackScreen"));
    }
}
