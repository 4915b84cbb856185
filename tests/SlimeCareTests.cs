/*
 * Puts a prepared slime in slot A and checks care in the Game scene: tapping it for gold and EP,
 * dragging items onto it, attributes and EP moving over time, the status bubble, death at zero
 * health and insurance tickets. Results are read from the screen text and from the save file
 * through Play.Saved. Changes that aren't saved yet are read from the live progress. Time is moved
 * by backdating the slime's per-attribute clocks before start and by the host's wait command after
 * it. One test pins Unity's random generator to its lowest draws and restores it in finally.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CharacterData.CHARACTER_TYPE;

// Slime care in the Game scene: touch, items, the simulation with death, and insurance.
public class SlimeCareTests
{
    /// <summary>
    /// Scene object name of the level 0 elf; the level 1 elf appears as 1-Elf-H-C(Clone).
    /// </summary>
    private const string elf = "0-Elf-H-C(Clone)";
    private const int xs = (int)ItemData.ITEM_TYPE.POTION_GP_XS, ticket = (int)ItemData.ITEM_TYPE.SPECIAL_INSURANCE_TICKET;

    // A player past tutorials and today's login, with a slime of the type in slot A.
    private static Play player(CharacterData.CHARACTER_TYPE type, Action<PlayerProgress, CharacterProgress> change = null)
    {
        return Play.Player(p =>
        {
            // The new slime replaces the Picko that Play.Player put in slot A. change receives
            // both the progress and this slime before the save.
            p.getSlot(0).assignCharacter(new CharacterProgress((int)type));
            if (change != null) change(p, p.getSlot(0).characterProgress);
        });
    }

    // Every clock of the slime last moved that many seconds ago.
    private static void away(CharacterProgress c, double seconds)
    {
        // One clock per attribute, sized to AttributeData.DATA, all set to the same past moment.
        c.lastSimulationTime = new DateTime[AttributeData.DATA.Length];
        for (int i = 0; i < c.lastSimulationTime.Length; i++) c.lastSimulationTime[i] = DateTime.Now.AddSeconds(-seconds);
    }


    private static CharacterProgress slime(int slot = 0)
    {
        // Reads from the save file, so it sees only what the game has saved.
        return Play.Saved().getSlot(slot).characterProgress;
    }

    private static int? bubble(string slime)
    {
        GameObject box = GameHost.Find(slime).transform.Find("BubbleBox").gameObject;
        // Null while the bubble is hidden; otherwise the Animator's emo integer, which tests
        // compare with BubbleBox.EMO values.
        return box.activeSelf ? box.GetComponent<Animator>().GetInteger("emo") : (int?)null;
    }

    [Fact]
    public void TouchGivesGoldAndEPWithAFloatingBonusAndSaves()
    {
        Play play = player(CT_0_ELF_H_COMMON);
        play.Start("BeforeGame");
        string screen = play.Do("tap " + elf);
        int gold = Play.Saved().currentGold, ep = slime().currentEP;
        // One tap pays 5 to 8 gold and 5 to 8 EP, saves both, and shows each as a floating bonus.
        Assert.InRange(gold, 5, 8);
        Assert.InRange(ep, 5, 8);
        Assert.Contains("GoldText: " + gold + "\n", screen);
        Assert.Contains("ExperienceText: " + ep + " / 1000", screen);
        Assert.Contains("BonusObject(Clone)/Text: +" + gold, screen);
        Assert.Contains("BonusObject(Clone)/Text: +" + ep, screen);
    }

    [Fact]
    public void GoldAndEPEachWaitForTheirOwnCooldown()
    {
        Play play = player(CT_0_ELF_H_COMMON);
        play.Start("Game");
        play.Do("tap " + elf);
        int gold = Play.Saved().currentGold, ep = slime().currentEP;
        // A second tap right away adds nothing, because both are cooling down.
        play.Do("tap " + elf);
        Assert.Equal(gold, Play.Saved().currentGold);
        Assert.Equal(ep, slime().currentEP);
        // Gold comes again after 5 s, EP only after 15 s.
        play.Do("wait 5");
        play.Do("tap " + elf);
        Assert.True(Play.Saved().currentGold > gold);
        Assert.Equal(ep, slime().currentEP);
        play.Do("wait 10");
        play.Do("tap " + elf);
        Assert.True(slime().currentEP > ep);
    }

    [Fact]
    public void AnItemDraggedOntoTheSlimeIsSpentOnItsAttributes()
    {
        Play play = player(CT_0_ELF_H_COMMON, (p, c) => p.inventory[xs] = 2);
        play.Start("BeforeGame");
        Assert.Contains("Green Pot XS/CountText: 2x", play.Do("tap HappyButton"));
        string screen = play.Do("drag Green Pot XS onto " + elf);
        Assert.Contains("Green Pot XS/CountText: 1x", screen);
        CharacterProgress c = slime();
        Assert.Equal(1, Play.Saved().inventory[xs]);
        // From 75 each, hunger, hygiene and health end at 80 to 83, and the bar fills to
        // health/100. The bonus shows the hunger gain: 80 shows +5.
        foreach (int v in new[] { c.currentAttributeHungry, c.currentAttributeHygiene, c.currentAttributeHealth }) Assert.InRange(v, 80, 83);
        Assert.Equal(c.currentAttributeHealth / 100f, GameHost.Find("AttributeBar/HealthBar").GetComponent<Image>().fillAmount, 3);
        Assert.Contains("BonusObject(Clone)/Text: +" + (c.currentAttributeHungry - 75), screen);
    }

    [Fact]
    public void NoStockOrADropBesideTheSlimeGivesNothingAndTheButtonTogglesTheList()
    {
        Play play = player(CT_0_ELF_H_COMMON, (p, c) => p.inventory[xs] = 1);
        play.Start("Game");
        play.Do("tap HappyButton");
        play.Do("drag Green Pot S onto " + elf);
        play.Do("drag Green Pot XS onto HappyButton");
        // Green Pot S has no stock, and XS dropped on the button misses the slime, so health stays
        // 75 and XS stays 1.
        Assert.Equal(75, slime().currentAttributeHealth);
        Assert.Equal(1, Play.Saved().inventory[xs]);
        // A second tap on HappyButton closes the list, and HungryButton opens the food list with
        // Candy at 0.
        Assert.DoesNotContain("Green Pot", play.Do("tap HappyButton"));
        Assert.Contains("Candy/CountText: 0x", play.Do("tap HungryButton"));
    }

    private static int[] values(CharacterProgress c)
    {
        return new[] { c.currentAttributeHappy, c.currentAttributeHungry, c.currentAttributeHygiene, c.currentAttributeHealth, c.currentEP };
    }

    // Every random draw gives its lowest value: a move takes 5 away or adds 1.
    private class Lowest : System.Random { public override int Next(int min, int max) { return min; } }

    [Fact]
    public void TimeAwayAndInGameMoveAttributesAndEPAsTheSlimeTypeSays()
    {
        // With every draw at its lowest, each move is exact. finally puts a fresh System.Random
        // back for later tests.
        UnityEngine.Random.generator = new Lowest();
        try
        {
            // Level 0 away: happy moves each 2 h, hunger, hygiene and health each 1.5 h, EP each hour.
            Play play = player(CT_0_ELF_H_COMMON, (p, c) => away(c, 9 * 3600 + 60));
            string screen = play.Start("BeforeGame");
            // Not saved before the next move: the running slime is read.
            CharacterProgress c = PlayerProgress.currentPlayerProgress.getSlot(0).characterProgress;
            // 9 h 1 min away from 75 gives happy 4 moves to 55, the others 6 moves to 45, and EP 9
            // moves from 0 to 9.
            Assert.Equal(new[] { 55, 45, 45, 45, 9 }, values(c));
            Assert.Contains("ExperienceText: 9 / 1000", screen);
            // In the game: happy each 1.5 h, the others each hour, EP each 3150 s.
            play.Do("wait 3600");
            c = slime();
            // Happy had 1 h 1 min left over from its 4 moves, so one more hour passes 1.5 h and it
            // goes to 50. The others had 1 min left, so they move once to 40, and EP moves once to
            // 10.
            Assert.Equal(new[] { 50, 40, 40, 40, 10 }, values(c));
        }
        finally
        {
            UnityEngine.Random.generator = new System.Random();
        }
    }

    [Fact]
    public void TheBubbleShowsANewStatus()
    {
        // Hunger 31 is due to fall in the first frame: the slime drools.
        Play play = player(CT_0_ELF_H_COMMON, (p, c) => {
            c.currentAttributeHungry = 31;
            away(c, 0);
            // Only hunger's clock is older than an hour, so hunger alone moves in the first frame,
            // drops below 31, and the bubble shows HUNGRY.
            c.lastSimulationTime[(int)AttributeData.ATTRIBUTE_TYPE.HUNGRY] = DateTime.Now.AddSeconds(-3601);
        });
        play.Start("Game");
        Assert.Equal((int)BubbleBox.EMO.HUNGRY, bubble(elf));
    }

    [Fact]
    public void AtZeroHealthTheSlimeIsWarnedThenDiesAndTheFirstDeathGivesANewborn()
    {
        // Level 1: a warning after 300 s at zero health, death after 600 s.
        Play play = player(CT_1_ELF_H_COMMON, (p, c) => c.currentAttributeHealth = 0);
        play.Start("Game");
        // At 290 s there is still no bubble; at 300 s it shows SICK.
        play.Do("wait 290");
        Assert.Null(bubble("1-Elf-H-C(Clone)"));
        play.Do("wait 10");
        Assert.Equal((int)BubbleBox.EMO.SICK, bubble("1-Elf-H-C(Clone)"));
        // Another 300 s makes 600 at zero health, and the death message appears.
        Assert.Contains("MessageText: Your Slime Fle already died.", play.Do("wait 300"));
        Assert.Contains("MessageText: My slime... it is not moving.", play.Do("tap OkButton"));
        string screen = "";
        // Twenty Next taps reach the end of the first-death screens, which put a newborn Fle in
        // Slot A with health 80 and clear firstCharacterDie.
        for (int i = 0; i < 20; i++) screen = play.Do("tap NextButton");
        Assert.Contains("MessageText: Fle is assign to slot Slot A", screen);
        Assert.Equal(80, slime().currentAttributeHealth);
        Assert.False(Play.Saved().firstCharacterDie);
        Assert.NotNull(GameHost.Find("1-Elf-H-C(Clone)"));
    }

    [Fact]
    public void ALaterDeathEmptiesTheSlotAndLevelZeroNeverDies()
    {
        Play play = player(CT_0_ELF_H_COMMON, (p, c) => {
            p.firstCharacterDie = false;
            p.inventory[(int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B] = 1;
            p.getSlot(1).assignCharacter(new CharacterProgress((int)CT_1_ORC_H_COMMON));
            // Kipo's health falls to zero 6000 s after it was left, and 700 s at zero kill it.
            foreach (CharacterProgress cp in new[] { c, p.getSlot(1).characterProgress }) { cp.currentAttributeHealth = cp == c ? 0 : 1; away(cp, 6700); }
        });
        // Only Kipo dies: the level 0 elf starts at zero health and lives, and the message shows
        // on start.
        string screen = play.Start("BeforeGame");
        Assert.Contains("MessageText: Your Slime Kipo already died.", screen);
        // Kipo's slot is saved empty, and the elf is still on screen after the message.
        Assert.Null(slime(1));
        play.Do("tap OkButton");
        Assert.NotNull(GameHost.Find(elf));
    }

    [Fact]
    public void AnInsuredSlimeIsSavedByItsTicket()
    {
        Play play = player(CT_1_ELF_H_COMMON, (p, c) => {
            c.currentAttributeHealth = 0;
            c.isInsured = true;
            away(c, 3600);
        });
        // Zero health after an hour away uses the ticket on start: insurance is cleared and health
        // goes back to 80. firstCharacterDie stays true, so this doesn't count as the first death.
        Assert.Contains("MessageText: Your Slime Fle saved by Insuranced Ticket", play.Start("Game"));
        CharacterProgress c = slime();
        Assert.False(c.isInsured);
        Assert.Equal(80, c.currentAttributeHealth);
        Assert.True(Play.Saved().firstCharacterDie);
    }

    [Fact]
    public void TheTicketButtonAppliesATicketToTheMonitoredSlime()
    {
        Play play = player(CT_0_ELF_H_COMMON, (p, c) => p.inventory[ticket] = 2);
        play.Start("BeforeGame");
        // With 2 tickets the button offers one for the slot A slime; Yes spends one, insures the
        // slime and makes the button glow.
        Assert.Contains("MessageText: You have 2 insurance tickets. Do you want to apply on Fle right now?", play.Do("tap InsuranceButton"));
        Assert.Contains("MessageText: Your Slime Fle now insured.", play.Do("tap YesButton"));
        Assert.Equal(1, PlayerProgress.currentPlayerProgress.inventory[ticket]);
        Assert.True(PlayerProgress.currentPlayerProgress.getSlot(0).characterProgress.isInsured);
        Assert.True(GameHost.Find("InsuranceButton").GetComponent<Animator>().GetBool("glow"));
    }

    [Fact]
    public void NoTicketAlreadyInsuredOrNoSlimeIsToldOrRefused()
    {
        Play play = player(CT_0_ELF_H_COMMON);
        play.Start("Game");
        // With no ticket the game still asks first, then points to the shop and leaves the slime
        // uninsured.
        Assert.Contains("You have 0 insurance ticket. ", play.Do("tap InsuranceButton"));
        Assert.Contains("MessageText: You don't have any ticket right now. Please buy it on Shop.", play.Do("tap YesButton"));
        Assert.False(PlayerProgress.currentPlayerProgress.getSlot(0).characterProgress.isInsured);

        play = player(CT_0_ELF_H_COMMON, (p, c) => c.isInsured = true);
        play.Start("Game");
        // An insured slime gets the "already Insured" answer straight away.
        Assert.Contains("MessageText: Fle already Insured.", play.Do("tap InsuranceButton"));

        // An empty monitored slot turns the button off.
        play = player(CT_0_ELF_H_COMMON, (p, c) => p.getSlot(0).assignCharacter(null));
        play.Start("Game");
        Assert.False(GameHost.Find("InsuranceButton").GetComponent<Button>().interactable);
        // The disabled button shows no message when tapped.
        Assert.DoesNotContain("MessageText", play.Do("tap InsuranceButton"));
    }
}
