using System.IO;
using UnityEngine;
using Xunit;

// The saved game's rules that the jobs rest on.
public class ProgressRulesTests
{
    private static PlayerProgress fresh()
    {
        new Play();
        SaveLoad.Load();
        return PlayerProgress.currentPlayerProgress;
    }

    [Fact]
    public void ItemsStayWithinStorageAndSellOnlyWhenResold()
    {
        PlayerProgress p = fresh();
        int slotB = (int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B, candy = (int)ItemData.ITEM_TYPE.FOOD_CANDY;
        Assert.True(p.addItem(slotB, 1));
        Assert.False(p.addItem(slotB, 1));
        Assert.Equal(1, p.inventory[slotB]);
        Assert.True(p.isItemFull(slotB));
        Assert.False(p.canSellItem(slotB));

        Assert.False(p.canSellItem(candy));
        p.addItem(candy, 3);
        Assert.True(p.canSellItem(candy));
        Assert.False(p.removeItem(candy, 4));
        Assert.True(p.removeItem(candy, 3));
        Assert.Equal(0, p.inventory[candy]);
    }

    [Fact]
    public void BuyingNeedsMoneyRoomAndTheRequiredItem()
    {
        PlayerProgress p = fresh();
        int slotC = (int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_C, slotB = (int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B;
        p.addCurrencyValue(CurrencyData.CURRENCY_TYPE.GOLD, 100000);
        Assert.False(p.canBuyItem(slotC, CurrencyData.CURRENCY_TYPE.GOLD, 10));
        Assert.True(p.canBuyItem(slotB, CurrencyData.CURRENCY_TYPE.GOLD, 5000));
        Assert.False(p.canBuyItem(slotB, CurrencyData.CURRENCY_TYPE.XEN, 1));
        p.addCurrencyValue(CurrencyData.CURRENCY_TYPE.GOLD, -200000);
        Assert.Equal(0, p.currentGold);
    }

    [Fact]
    public void ANewPlayerOwnsSlotAAndTheForestOnly()
    {
        PlayerProgress p = fresh();
        Assert.True(p.firstPlay);
        Assert.True(p.getSlot(0).isBought());
        Assert.False(p.getSlot(1).isBought());
        Assert.True(p.isBoughtScene((int)BackgroundSceneData.SCENE_TYPE.FOREST, false));
        Assert.Equal(1, p.countSlotBought());
        p.getSlot(0).assignCharacter(new CharacterProgress(0));
        Assert.Equal(1, p.countSlotAssigned());
        p.getSlot(0).assignCharacter(null);
        Assert.False(p.getSlot(0).isAssign);
    }

    [Fact]
    public void ATripRunsUntilItEnds()
    {
        PlayerProgress p = fresh();
        Assert.False(p.isTravelling());
        p.doTravel(TravelData.DURATION.HOUR_1);
        Assert.True(p.isTravelling());
        p.doTravel(TravelData.DURATION.NO_TRAVEL);
        Assert.False(p.isTravelling());
    }

    [Fact]
    public void SaveAndLoadRoundTripTheWholeProgress()
    {
        PlayerProgress p = fresh();
        p.currentXen = 7;
        p.doTravel(TravelData.DURATION.HOUR_3);
        CharacterProgress slime = new CharacterProgress(1);
        slime.currentEP = 5000;
        slime.attachOrb(OrbData.getOrbData(0));
        p.getSlot(0).assignCharacter(slime);
        SaveLoad.Save();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "savedGames.gd")));

        PlayerProgress.currentPlayerProgress = null;
        SaveLoad.Load();
        PlayerProgress loaded = PlayerProgress.currentPlayerProgress;
        Assert.NotSame(p, loaded);
        Assert.Equal(7, loaded.currentXen);
        Assert.True(loaded.isTravelling());
        Assert.Equal(slime.name, loaded.getSlot(0).characterProgress.name);
        Assert.Single(loaded.getSlot(0).characterProgress.orbAttached);
        Assert.True(loaded.getSlot(0).isBought());
    }

    [Fact]
    public void EPUnlocksOrbSlotsAndFullOrbsAllowEvolution()
    {
        fresh();
        CharacterProgress slime = new CharacterProgress(0);
        int[] gaps = CharacterData.DATA[0].EPGap;
        slime.currentEP = 0;
        Assert.False(slime.canStepEvolution());
        Assert.False(slime.attachOrb(OrbData.getOrbData(0)));

        slime.currentEP = gaps[0];
        Assert.True(slime.attachOrb(OrbData.getOrbData(0)));
        Assert.False(slime.attachOrb(OrbData.getOrbData(0)));

        slime.currentEP = CharacterData.DATA[0].getMaxEP();
        Assert.False(slime.canEvolution());
        while (slime.canStepEvolution()) slime.attachOrb(OrbData.getOrbData(1));
        Assert.Equal(gaps.Length, slime.orbAttached.Length);
        Assert.True(slime.canEvolution());
    }
}
