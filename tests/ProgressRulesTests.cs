/*
 * Checks PlayerProgress rules directly, with no scene started: how much of an item storage holds,
 * when an item can be sold or bought, the floor on gold, and what a brand-new save owns. Each test
 * gets its own empty data folder through a new Play and loads from it, so each one starts from a
 * new player's progress.
 */
using Xunit;

// The saved game's rules that the jobs rest on.
public class ProgressRulesTests
{
    /// <summary>
    /// The Play is built only for its side effect: its constructor points a new GameHost at a fresh
    /// folder, so the Load that follows finds no earlier save there.
    /// </summary>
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
        // Slot B holds at most one: the second add is refused, the count stays 1, and that count
        // already counts as full.
        Assert.True(p.addItem(slotB, 1));
        Assert.False(p.addItem(slotB, 1));
        Assert.Equal(1, p.inventory[slotB]);
        Assert.True(p.isItemFull(slotB));
        Assert.False(p.canSellItem(slotB));

        // Candy can't be sold with nothing in stock but can with one, and removing fails once the
        // count is back at 0.
        Assert.False(p.canSellItem(candy));
        p.addItem(candy, 1);
        Assert.True(p.canSellItem(candy));
        Assert.True(p.removeItem(candy));
        Assert.False(p.removeItem(candy));
        Assert.Equal(0, p.inventory[candy]);
    }

    [Fact]
    public void BuyingNeedsMoneyRoomAndTheRequiredItem()
    {
        PlayerProgress p = fresh();
        int slotC = (int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_C, slotB = (int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_B;
        p.addCurrencyValue(CurrencyData.CURRENCY_TYPE.GOLD, 100000);
        // Slot C is refused even with 100000 gold on hand, so that refusal isn't about money; Slot
        // B at 5000 gold passes, while the same item at 1 XEN does not.
        Assert.False(p.canBuyItem(slotC, CurrencyData.CURRENCY_TYPE.GOLD, 10));
        Assert.True(p.canBuyItem(slotB, CurrencyData.CURRENCY_TYPE.GOLD, 5000));
        Assert.False(p.canBuyItem(slotB, CurrencyData.CURRENCY_TYPE.XEN, 1));
        // Subtracting more than was ever added ends at 0, so the gold balance never goes below
        // zero.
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
        // Assigning a character to the bought slot A makes the assigned count 1, and assigning
        // null empties that slot again.
        p.getSlot(0).assignCharacter(new CharacterProgress(0));
        Assert.Equal(1, p.countSlotAssigned());
        p.getSlot(0).assignCharacter(null);
        Assert.False(p.getSlot(0).isAssign);
    }
}
