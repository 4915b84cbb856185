// Test helper: a host on a fresh data folder, driven by the same typed commands as the start.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    // Every test's data folder lives here; a new run clears the last run's.
    private static readonly string root = Path.Combine(Path.GetTempPath(), "slime-tests");

    public readonly GameHost host;
    public readonly string data;

    static Play()
    {
        if (Directory.Exists(root)) Directory.Delete(root, true);
    }

    public Play()
    {
        data = Path.Combine(root, Guid.NewGuid().ToString("N"));
        host = new GameHost(data);
    }

    /// <summary>
    /// A returning player with a Picko in slot A, past the tutorials and today's login unless
    /// atFirstStart; change adjusts the save before the game starts.
    /// </summary>
    public static Play Player(Action<PlayerProgress> change = null, bool atFirstStart = false)
    {
        Play play = new Play();
        SaveLoad.Load();
        PlayerProgress p = PlayerProgress.currentPlayerProgress;
        p.firstPlay = false;
        p.getSlot(0).assignCharacter(new CharacterProgress((int)CharacterData.CHARACTER_TYPE.CT_0_FAIRY_H_COMMON));
        if (!atFirstStart)
        {
            TutorialProgress t = p.tutorialProgress;
            t.alreadyTutorialClickSlime = t.alreadyTutorialGiveItem = t.alreadyTutorialTravelling = true;
            p.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
        }
        change?.Invoke(p);
        SaveLoad.Save();
        return play;
    }

    /// <summary>Such a player, started from BeforeGame.</summary>
    public static Play AtHome(Action<PlayerProgress> change = null)
    {
        Play play = Player(change);
        play.Start("BeforeGame");
        return play;
    }

    /// <summary>The progress in the save file, leaving the game's live one in place.</summary>
    public static PlayerProgress Saved()
    {
        PlayerProgress live = PlayerProgress.currentPlayerProgress;
        SaveLoad.Load();
        PlayerProgress file = PlayerProgress.currentPlayerProgress;
        PlayerProgress.currentPlayerProgress = live;
        return file;
    }

    /// <summary>A key held down for that long, then the screen once all has settled.</summary>
    public string Hold(KeyCode key, float seconds)
    {
        for (float t = 0; t < seconds; t += GameHost.frameSeconds)
        {
            Pointer.Key(key);
            EngineLoop.Step(GameHost.frameSeconds);
        }
        host.Settle();
        return host.Do("show");
    }

    public string Start(string scene) { return host.Start(scene); }
    public string Do(string command) { return host.Do(command); }
    public string scene { get { return host.sceneName; } }
}
