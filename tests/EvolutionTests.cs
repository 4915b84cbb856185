/*
 * Drives the evolution popup through Play, which performs typed taps and drags on named scene
 * objects and returns the visible screen as text. Each test checks both that text and the save
 * read back by Play.Saved. Each test builds a home with the player helper and opens the popup with
 * a tap on EvolutionButton. Orb placers are numbered 1 to 5 and show the slime's orbAttached
 * entries in order. The last test calls the evolution draw directly with a fixed seed instead of
 * going through the popup.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Evolution: the button, the orb slots EP unlocks, infusing orbs and evolving into a new slime.
public class EvolutionTests
{
    // A player past the tutorials and today's login; a slime of that type, EP and orbs in slot A
    // (none for type -1), and elfOrbs Elf orbs.
    private static Play player(int type, int ep, int[] orbs, int elfOrbs)
    {
        return Play.AtHome(p =>
        {
            // A negative type leaves slot 0 empty, so EP and orbs are then ignored and a null orb
            // array is allowed.
            CharacterProgress slime = type < 0 ? null : new CharacterProgress(type);
            if (slime != null)
            {
                slime.currentEP = ep;
                slime.orbAttached = orbs;
            }
            p.getSlot(0).assignCharacter(slime);
            // Only the Elf orb count is set here; the popup later shows the Orc count as 0x.
            p.inventory[(int)ItemData.ITEM_TYPE.ORB_ELF_COMMON] = elfOrbs;
        });
    }

    /// <summary>
    /// Placer n shows orbAttached[n - 1]: with orbs { 2 } placer 1 holds ORC_COMMON, and with { 0,
    /// 1, 0, 1 } placer 4 holds FAIRY_COMMON.
    /// </summary>
    private static OrbPlacerInfo placer(int n) { return GameHost.Find("OrbPlacer" + n).GetComponent<OrbPlacerInfo>(); }

    /// <summary>
    /// Reads the button's Animator parameter, so the highlight can be checked without rendering a
    /// frame.
    /// </summary>
    private static bool glow() { return GameHost.Find("EvolutionButton").GetComponent<Animator>().GetBool("glow"); }

    /// <summary>
    /// The picture holds one instantiated prefab, so its name is the prefab name with Unity's
    /// (Clone) suffix.
    /// </summary>
    private static string slimeShown() { return GameHost.Find("SlimePicture").transform.GetChild(0).name; }


    /// <summary>
    /// Reads the save file, not the live progress, so a count only passes once it has been saved.
    /// </summary>
    private static int savedElfOrbs() { return Play.Saved().inventory[(int)ItemData.ITEM_TYPE.ORB_ELF_COMMON]; }

    [Fact]
    public void InfusingTheLastOrbEvolvesTheSlime()
    {
        // EP at the 1000 cap opens all five slots; four are filled, which leaves slot 5 as the one
        // place for a new orb.
        Play play = player(0, 1000, new[] { 0, 1, 0, 1 }, 2);
        Assert.True(glow());
        string screen = play.Do("tap EvolutionButton");
        Assert.Contains("Elf Orb/CountText: 2x", screen);
        Assert.Contains("Orc Orb/CountText: 0x", screen);
        Assert.Equal("0-Elf-H-C(Clone)", slimeShown());
        Assert.Equal(OrbData.ORB_TYPE.FAIRY_COMMON, placer(4).orbData.key);
        Assert.Null(placer(5).orbData);

        // The drag only places the orb in the popup; isNewOrb marks it as not yet paid for, and
        // nothing is saved until YesButton confirms.
        play.Do("drag Elf Orb onto OrbPlacer5");
        Assert.True(placer(5).isNewOrb());
        Assert.Contains("MessageText: Infuse this orb?", play.Do("tap InfuseButton"));
        screen = play.Do("tap YesButton");
        Assert.Contains("MessageText: Infuse success!", screen);
        Assert.Contains("Elf Orb/CountText: 1x", screen);
        // One of the two Elf orbs is spent, and the orb joins the save as a fifth entry with value
        // 0.
        Assert.Equal(1, savedElfOrbs());
        Assert.Equal(new[] { 0, 1, 0, 1, 0 }, Play.Saved().getSlot(0).characterProgress.orbAttached);

        // With all five slots full, closing the success message leads straight to the evolve
        // prompt.
        Assert.Contains("MessageText: Evolve this slime?", play.Do("tap OkButton"));
        screen = play.Do("tap YesButton");
        Assert.Contains("MessageText: Evolution success!", screen);
        // The new slime restarts at 0 EP against a 2500 cap.
        Assert.Contains("ExperienceText: 0 / 2500", screen);
        // The new type is drawn at random, so the test reads it from the live progress and checks
        // only that it is level 1 and that the picture and the scene character use its prefabs.
        CharacterData evolved = CharacterData.DATA[PlayerProgress.currentPlayerProgress.getSlot(0).characterProgress.typeBasicCharacter];
        Assert.Equal(1, evolved.level);
        Assert.Equal(System.IO.Path.GetFileName(evolved.sPrefabDisplay) + "(Clone)", slimeShown());
        Assert.NotNull(GameHost.Find("Characters/" + System.IO.Path.GetFileName(evolved.sPrefab) + "(Clone)"));
        Assert.False(glow());
        // Kept as a reference before the tap so its active flag can still be read after the popup
        // hides it.
        GameObject white = GameHost.Find("EvolutionPopUp/WhiteScreen");
        play.Do("tap OkButton");
        Assert.False(white.activeSelf);

        CharacterProgress slime = Play.Saved().getSlot(0).characterProgress;
        Assert.Equal(evolved.key, slime.typeBasicCharacter);
        // Evolving clears the attached orbs, so the next stage starts with empty slots.
        Assert.Empty(slime.orbAttached);
    }

    [Fact]
    public void TheButtonNeedsASlimeAndOnlyUnlockedSlotsTakeOwnedOrbs()
    {
        // Type -1 leaves slot 0 empty.
        Play play = player(-1, 0, null, 0);
        Assert.Contains("MessageText: No slime selected.", play.Do("tap EvolutionButton"));

        // 600 EP of 1000 opens three slots; one holds an orb already.
        play = player(0, 600, new[] { 2 }, 1);
        Assert.True(glow());
        play.Do("tap EvolutionButton");
        Assert.Equal(OrbData.ORB_TYPE.ORC_COMMON, placer(1).orbData.key);
        // Slot 1 is taken and slots 4 and 5 are still locked, so only slots 2 and 3 accept an orb.
        Assert.Equal(new[] { false, true, true, false, false }, Enumerable.Range(1, 5).Select(n => placer(n).isCanAttachOrb()).ToArray());
        // Neither drag lands: no Orc orb is owned, and slot 4 is locked.
        play.Do("drag Orc Orb onto OrbPlacer2");
        play.Do("drag Elf Orb onto OrbPlacer4");
        Assert.Null(placer(2).orbData);
        Assert.Null(placer(4).orbData);
        // Infusing with no new orb placed is refused before any confirmation.
        Assert.Contains("MessageText: Failed: no new orb slot, or the orbs are not full.", play.Do("tap InfuseButton"));

        // Two new orbs and one item: one is paid for and attached, the other fails.
        play.Do("tap OkButton");
        play.Do("drag Elf Orb onto OrbPlacer2");
        play.Do("drag Elf Orb onto OrbPlacer3");
        play.Do("tap InfuseButton");
        // Only one Elf orb is owned: the orb for slot 2 is paid and saved, while the one for slot
        // 3 fails and its placer is cleared.
        Assert.Contains("MessageText: Infuse failed.", play.Do("tap YesButton"));
        Assert.Equal(0, savedElfOrbs());
        Assert.Equal(new[] { 2, 0 }, Play.Saved().getSlot(0).characterProgress.orbAttached);
        Assert.Null(placer(3).orbData);
    }

    [Fact]
    public void ARefusedAttachGivesTheOrbBack()
    {
        // An unknown orb fills slot 1 in the save, though the popup shows it empty and open.
        Play play = player(0, 200, new[] { 99 }, 3);
        // Orb 99 has no orb data, so opening the popup reports it and leaves slot 1 shown as open.
        Assert.Contains("MessageText: Orb data not found.", play.Do("tap EvolutionButton"));
        play.Do("tap OkButton");
        play.Do("drag Elf Orb onto OrbPlacer1");
        play.Do("tap InfuseButton");
        // The save's slot 1 is already taken, so the attach is refused; the Elf count stays at 3
        // and the saved orbs stay { 99 }.
        string screen = play.Do("tap YesButton");
        Assert.Contains("MessageText: Infuse failed.", screen);
        Assert.Contains("Elf Orb/CountText: 3x", screen);
        Assert.Equal(3, savedElfOrbs());
        Assert.Equal(new[] { 99 }, Play.Saved().getSlot(0).characterProgress.orbAttached);
    }

    [Fact]
    public void ATypeWithoutEvolutionDataCannotEvolve()
    {
        // 10000 EP and five attached orbs make the evolve prompt reachable for a type that getData
        // has nothing for.
        Play play = player((int)CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON, 10000, new[] { 0, 0, 0, 0, 0 }, 0);
        Assert.True(glow());
        play.Do("tap EvolutionButton");
        // With every slot already filled, InfuseButton skips infusing and asks to evolve.
        Assert.Contains("MessageText: Evolve this slime?", play.Do("tap InfuseButton"));
        // The failure leaves the saved type unchanged.
        Assert.Contains("MessageText: Evolution failed: no evolution data.", play.Do("tap YesButton"));
        Assert.Equal((int)CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON, Play.Saved().getSlot(0).characterProgress.typeBasicCharacter);
    }

    [Fact]
    public void AttachedOrbsWeighTheDrawTowardsTheirType()
    {
        CharacterEvolutionData elf = CharacterEvolutionData.getData((int)CharacterData.CHARACTER_TYPE.CT_0_ELF_H_COMMON);
        Func<OrbData.ORB_TYPE[], double> orcShare = orbs => {
            // Reseeding on each call makes both runs draw the same random sequence, so the two
            // shares differ only by the orb list.
            UnityEngine.Random.InitState(7);
            int orc = 0;
            for (int i = 0; i < 3000; i++)
            {
                // Every outcome must be a level 1 type, whichever orbs are attached.
                CharacterData.CHARACTER_TYPE? t = CharacterEvolutionData.getEvolutionChance(elf, orbs.ToList());
                Assert.Equal(1, CharacterData.DATA[(int)t].level);
                if (t == CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON) orc++;
            }
            return orc / 3000.0;
        };
        // Default 10 (elf) and random 10 over three: orc 3.3 of 20. Five orc orbs add 16 each.
        Assert.InRange(orcShare(new OrbData.ORB_TYPE[0]), 0.13, 0.21);
        // Worked: 10 elf, plus 3.3 for each of three types, plus 80 from five orc orbs gives 100,
        // with orc at 83.3, so about 0.83. With no orbs, orc has 3.3 of 20, about 0.17.
        Assert.InRange(orcShare(Enumerable.Repeat(OrbData.ORB_TYPE.ORC_COMMON, 5).ToArray()), 0.79, 0.87);
        // A level 2 elf has no evolution data, so getData returns null for it.
        Assert.Null(CharacterEvolutionData.getData((int)CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON));
    }
}
