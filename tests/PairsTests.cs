using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The Pairs arcade: a round dealt, played, scored, rewarded, and left.
public class PairsTests
{
    // Starts a round and names the dealt cards Card0..Card15: their clones share one name, so a
    // typed tap could not tell them apart.
    private static Play deal()
    {
        Play play = new Play();
        play.Start("PairsGame");
        play.Do("tap StartButton");
        InfoKartu[] cards = UnityEngine.Object.FindObjectsOfType<InfoKartu>();
        for (int i = 0; i < cards.Length; i++) cards[i].name = "Card" + i;
        return play;
    }

    // Taps two cards on the field: a pair, or two that differ.
    private static string turn(Play play, bool pair)
    {
        InfoKartu[] cards = UnityEngine.Object.FindObjectsOfType<InfoKartu>();
        InfoKartu other = cards.Skip(1).First(c => (c.tipeKartu == cards[0].tipeKartu) == pair);
        play.Do("tap " + cards[0].name);
        return play.Do("tap " + other.name);
    }

    private static ChanceScript marks()
    {
        return UnityEngine.Object.FindObjectOfType<PairsManager>().chScript;
    }

    // Home and quit load BeforeGame, which routes on at once: one frame shows where the tap went.
    private static string leave(Play play, string button)
    {
        Pointer.Click(GameHost.Find(button));
        EngineLoop.Step(GameHost.frameSeconds);
        return play.scene;
    }

    [Fact]
    public void ClearingTheFieldGivesAPerfectGradeAndSavesItsPrizes()
    {
        Play play = deal();
        InfoKartu[] cards = UnityEngine.Object.FindObjectsOfType<InfoKartu>();
        Assert.Equal(16, cards.Length);
        Assert.Equal(8, cards.GroupBy(c => c.tipeKartu).Count(g => g.Count() == 2));

        string screen = "";
        for (int i = 0; i < 8; i++) screen = turn(play, true);

        Assert.Empty(UnityEngine.Object.FindObjectsOfType<InfoKartu>());
        Assert.Contains("Canvas/GamePanel/ScoreText: 300\n", screen);
        Assert.Contains("Canvas/ResultPanel/GradeText: Perfect\n", screen);
        Assert.Contains("Canvas/ResultPanel/PrizeList/Prefabs/Item/Coin/Value: ", screen);
        // The top tier's two gold prizes: 5-15 and 26-50.
        Assert.InRange(Play.Saved().currentGold, 31, 65);
    }

    [Fact]
    public void PairsScoreByStreakAndAMissTurnsBackBreaksItAndMarks()
    {
        Play play = deal();
        int[] scores = { 10, 30, 60, 100, 150 };
        foreach (int score in scores)
            Assert.Contains("Canvas/GamePanel/ScoreText: " + score + "\n", turn(play, true));

        string screen = turn(play, false);
        Assert.Contains("Canvas/GamePanel/ScoreText: 150\n", screen);
        InfoKartu[] left = UnityEngine.Object.FindObjectsOfType<InfoKartu>();
        Assert.Equal(6, left.Length);
        Assert.All(left, c => Assert.Equal(1, c.bCard.transform.GetSiblingIndex()));
        Assert.True(marks().gobjX1.activeSelf);
        Assert.False(marks().gobjX2.activeSelf);
        Assert.Contains("Canvas/GamePanel/ScoreText: 160\n", turn(play, true));
    }

    [Fact]
    public void FifthMissEndsTheRoundWithTheLowestTierAndBackStartsOver()
    {
        Play play = deal();
        string screen = "";
        for (int i = 0; i < 4; i++) screen = turn(play, false);
        Assert.DoesNotContain("ResultPanel", screen);
        screen = turn(play, false);
        Assert.Contains("Canvas/ResultPanel/GradeText: Worst\n", screen);
        Assert.True(marks().gobjX5.activeSelf);
        Assert.InRange(Play.Saved().currentGold, 1, 5);

        // Back within the half second that judges two cards turned under the result: the
        // judgment goes with the round.
        foreach (InfoKartu card in UnityEngine.Object.FindObjectsOfType<InfoKartu>().Take(2))
        {
            Pointer.Click(card.gameObject);
            EngineLoop.Step(GameHost.frameSeconds);
        }
        screen = play.Do("tap BackButton");
        Assert.Contains("Canvas/SplashPanel/StartButton/Text: Start", screen);
        Assert.DoesNotContain("GamePanel", screen);
        Assert.DoesNotContain("ResultPanel", screen);
        screen = play.Do("tap StartButton");
        Assert.Contains("Canvas/GamePanel/ScoreText: 0\n", screen);
        Assert.Equal(16, UnityEngine.Object.FindObjectsOfType<InfoKartu>().Length);
        Assert.False(marks().gobjX1.activeSelf);
    }

    [Fact]
    public void HomeAndQuitLeaveForBeforeGame()
    {
        Play play = deal();
        for (int i = 0; i < 5; i++) turn(play, false);
        Assert.Equal("BeforeGame", leave(play, "HomeButton"));

        play = new Play();
        play.Start("PairsGame");
        Assert.Equal("BeforeGame", leave(play, "QuitButton"));
    }
}
