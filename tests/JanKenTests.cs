/*
 * Plays the JanKen hand game through taps and forces each round's outcome by seeding the game's
 * random draw and picking the answering hand. It then checks the shown hands, the result marks in
 * both rows, the final result and the saved prizes. A round is started by SplashPanel, played with
 * one hand button and closed with NextRoundButton. After the third round, the result and the reset
 * button appear.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class JanKenTests
{
    /// <summary>
    /// Index 0 is rock, 1 scissors and 2 paper, matching the sprites JanKen/Batu and
    /// JanKen/Gunting.
    /// </summary>
    static readonly string[] hands = { "BatuButton", "GuntingButton", "KertasButton" };

    /// <summary>Taps the hand that gives the outcome (1 win, 0 draw, -1 lose) against the seeded
    /// opponent: rock beats scissors, scissors beat paper, paper beats rock.</summary>
    static string PlayRound(Play play, int outcome)
    {
        const int seed = 5;
        // Seeds Unity's random right before the tap so the opponent's draw in the game is fixed.
        Random.InitState(seed);
        // Predicts the opponent's hand as an index from 0 to 2 with System.Random under the same
        // seed.
        int enemy = new System.Random(seed).Next(1, 4) - 1;
        // Worked: with the opponent on scissors (1), a win picks (1 + 2) % 3 = 0, rock, and a loss
        // picks (1 + 1) % 3 = 2, paper. A draw picks scissors.
        int pick = outcome == 0 ? enemy : outcome == 1 ? (enemy + 2) % 3 : (enemy + 1) % 3;
        return play.Do("tap " + hands[pick]);
    }

    static Image Mark(string row, int slot)
    {
        // Looks up the mark image of one slot in a row, such as PlayerBullet/Slot1/Mark.
        return GameHost.Find(row + "/Slot" + slot + "/Mark").GetComponent<Image>();
    }

    [Fact]
    public void ThreeRoundsThenTheResultIsGrantedSaved()
    {
        Play play = new Play();
        Assert.Contains("TapToBattleText: Tap to battle", play.Start("JanKenGame"));
        Assert.Contains("MiddleText: Your choice", play.Do("tap SplashPanel"));
        string screen = PlayRound(play, 1);
        Assert.Contains("MiddleText: You win", screen);
        Assert.Contains("NextRoundButton/Text: Next round", screen);
        play.Do("tap NextRoundButton");
        Assert.Contains("MiddleText: You lose", PlayRound(play, -1));
        play.Do("tap NextRoundButton");
        Assert.Contains("MiddleText: Draw", PlayRound(play, 0));
        screen = play.Do("tap NextRoundButton");
        // A win, a loss and a draw give the one-win result.
        Assert.Contains("ResultText: One win", screen);
        Assert.Contains("ResetButton/Text: Play again", screen);
        // One win: 3 to 5 gold and one item, listed and saved.
        PlayerProgress saved = Play.Saved();
        Assert.InRange(saved.currentGold, 3, 5);
        // The gold line shows currency 0's sprite and the saved gold, which started at 0.
        Assert.Contains("PrizeList/" + CurrencyData.DATA[0].sSpritePrefab + "/Value: " + saved.currentGold, screen);
        // Inventory entries with keys below 15 add up to exactly one item.
        Assert.Equal(1, saved.inventory.Where(i => i.Key < 15).Sum(i => i.Value));
    }

    [Fact]
    public void ARoundShowsBothHandsAndFillsBothRowsFromEachSide()
    {
        Play play = new Play();
        play.Start("JanKenGame");
        play.Do("tap SplashPanel");
        // Seed 5 draws 2 for the opponent: scissors; rock wins.
        string screen = PlayRound(play, 1);
        Assert.Contains("You win", screen);
        GameObject enemyHand = GameHost.Find("EnemyHand");
        Assert.Equal("JanKen/Batu", GameHost.Find("PlayerHand").GetComponent<Image>().sprite.name);
        Assert.Equal("JanKen/Gunting", enemyHand.GetComponent<Image>().sprite.name);
        // The player's row fills from slot 1, while the enemy's row fills from slot 3.
        Assert.Equal("JanKen/Win", Mark("PlayerBullet", 1).sprite.name);
        Assert.Equal("JanKen/Lose", Mark("EnemyBullet", 3).sprite.name);
        Assert.False(Mark("PlayerBullet", 2).enabled);
        // The choices hide once picked; the next round clears the hands.
        Assert.DoesNotContain("BatuButton", screen);
        play.Do("tap NextRoundButton");
        Assert.False(enemyHand.activeSelf);
        PlayRound(play, 0);
        // A draw greys the player's next slot with colour 100/255, and the enemy's next slot gets
        // the Win sprite.
        Assert.Equal(new Color(100f / 255f, 100f / 255f, 100f / 255f, 100f / 255f), Mark("PlayerBullet", 2).color);
        Assert.Equal("JanKen/Win", Mark("EnemyBullet", 2).sprite.name);
    }

    [Fact]
    public void ResetPlaysAgainAndBackGoesToBeforeGame()
    {
        Play play = new Play();
        play.Start("JanKenGame");
        play.Do("tap SplashPanel");
        for (int round = 0; round < 3; round++)
        {
            PlayRound(play, 1);
            play.Do("tap NextRoundButton");
        }
        // Reset brings back the splash and clears the marks, and a new round plays as before.
        Assert.Contains("TapToBattleText: Tap to battle", play.Do("tap ResetButton"));
        Assert.Contains("MiddleText: Your choice", play.Do("tap SplashPanel"));
        Assert.False(Mark("PlayerBullet", 1).enabled);
        Assert.Contains("You win", PlayRound(play, 1));
        // A click and a single frame step are used instead of Do, so the scene is read right after
        // BeforeGame loads.
        Pointer.Click(GameHost.Find("BackButton"));
        EngineLoop.Step(GameHost.frameSeconds);
        Assert.Equal("BeforeGame", play.scene);
    }
}
