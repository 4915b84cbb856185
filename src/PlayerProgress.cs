using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything saved about the player: currencies, inventory, the five slots and their slimes, the
/// chosen background, tutorial and daily login state, and the current trip. SaveLoad writes and
/// reads currentPlayerProgress.
/// </summary>
[Serializable]
public class PlayerProgress
{
    public static PlayerProgress currentPlayerProgress;

    public int currentGold = 0;
    public int currentXen = 0;

    /// <summary>
    /// Count owned per item, keyed by ItemData key. Every ItemData.DATA key is present.
    /// </summary>
    public Dictionary<int, int> inventory;

    private SlotProgress[] slots;

    /// <summary>
    /// Index of the slot the camera and the monitoring UI follow.
    /// </summary>
    public int activeSlotMonitoring = 0;

    //Key of BackgroundSceneData.DATA
    public int activeBackgroundSceneType = (int)BackgroundSceneData.SCENE_TYPE.FOREST;

    public TutorialProgress tutorialProgress;
    public DailyLoginProgress dailyLoginProgress;

    /// <summary>
    /// A TravelData.DURATION value; NO_TRAVEL when at home. beginTimeTravel is when the trip began.
    /// </summary>
    public int activeTravel = (int)TravelData.DURATION.NO_TRAVEL;
    public DateTime beginTimeTravel;

    //True until the first slime is hatched
    public bool firstPlay = true;
    //True until a slime dies for the first time
    public bool firstCharacterDie = true;

    //When this progress was last saved
    public DateTime saveDateTime;

    /// <summary>
    /// A new player: no currency, one Slot A and the Forest owned, nothing else, and five empty
    /// slots.
    /// </summary>
    public PlayerProgress()
    {
        inventory = new Dictionary<int, int>();
        foreach (int key in ItemData.DATA.Keys)
        {
            inventory[key] = 0;
        }
        inventory[(int)ItemData.ITEM_TYPE.SPECIAL_SLOTPLUS_A] = 1;
        inventory[(int)ItemData.ITEM_TYPE.SCENE_FOREST] = 1;

        slots = new SlotProgress[SlotManager.MAX_SLOT];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = new SlotProgress(i, this);
        }

        tutorialProgress = new TutorialProgress();
        dailyLoginProgress = new DailyLoginProgress();

        beginTimeTravel = DateTime.Now;
        saveDateTime = DateTime.Now;
    }

    public SlotProgress getSlot(int slot)
    {
        return slots[slot];
    }

    public void setActiveSlotMonitoring(int slot)
    {
        activeSlotMonitoring = slot;
    }

    //Slots holding a slime
    public int countSlotAssigned()
    {
        int count = 0;
        foreach (SlotProgress slot in slots)
        {
            if (slot.isAssign)
            {
                count++;
            }
        }
        return count;
    }

    public int countSlotBought()
    {
        int count = 0;
        foreach (SlotProgress slot in slots)
        {
            if (slot.isBought())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Whether the background is owned. key is a BackgroundSceneData key, or an ItemData key when
    /// isItemKey is true.
    /// </summary>
    public bool isBoughtScene(int key, bool isItemKey)
    {
        int itemKey = isItemKey ? key : HelperTamagoSlime.convertSceneKeyToItemKey(key);
        return getItemCount(itemKey) > 0;
    }

    public bool isTravelling()
    {
        return activeTravel != (int)TravelData.DURATION.NO_TRAVEL;
    }

    /// <summary>
    /// Starts a trip of the given duration from now; NO_TRAVEL ends the current trip.
    /// </summary>
    public void doTravel(TravelData.DURATION duration)
    {
        activeTravel = (int)duration;
        beginTimeTravel = DateTime.Now;
    }

    /// <summary>
    /// Adds count of the item. Fails (false) for a count below 1, or when the total would pass the
    /// item's maxStorage; nothing is added then.
    /// </summary>
    public bool addItem(int key, int count)
    {
        if (count <= 0)
        {
            return false;
        }

        int current = getItemCount(key);
        if (current + count > ItemData.DATA[key].maxStorage)
        {
            return false;
        }

        inventory[key] = current + count;
        return true;
    }

    /// <summary>
    /// Takes one of the item away. Fails (false) when none is owned.
    /// </summary>
    public bool removeItem(int key)
    {
        int current = getItemCount(key);
        if (current < 1)
        {
            return false;
        }

        inventory[key] = current - 1;
        return true;
    }

    public bool isItemFull(int key)
    {
        return getItemCount(key) >= ItemData.DATA[key].maxStorage;
    }

    /// <summary>
    /// One more of the item can be bought for price in curType: it is not full, the items it
    /// requires (keyItemRequirement) are owned, and the player has enough of the currency.
    /// </summary>
    public bool canBuyItem(int key, CurrencyData.CURRENCY_TYPE curType, int price)
    {
        if (isItemFull(key))
        {
            return false;
        }

        foreach (KeyValuePair<int, int> requirement in ItemData.DATA[key].keyItemRequirement)
        {
            if (getItemCount(requirement.Key) < requirement.Value)
            {
                return false;
            }
        }

        return getCurrencyValue(curType) >= price;
    }

    /// <summary>
    /// Only items marked resold can be sold back, and only when at least one is owned.
    /// </summary>
    public bool canSellItem(int key)
    {
        if (!ItemData.DATA[key].resold)
        {
            return false;
        }
        return getItemCount(key) > 0;
    }

    /// <summary>
    /// Adds value (negative to spend) to the currency; the balance never goes below 0.
    /// </summary>
    public void addCurrencyValue(CurrencyData.CURRENCY_TYPE curType, int value)
    {
        switch (curType)
        {
            case CurrencyData.CURRENCY_TYPE.GOLD:
                currentGold = Helper.limitMinValue(currentGold + value, 0);
                break;
            case CurrencyData.CURRENCY_TYPE.XEN:
                currentXen = Helper.limitMinValue(currentXen + value, 0);
                break;
        }
    }

    private int getCurrencyValue(CurrencyData.CURRENCY_TYPE curType)
    {
        switch (curType)
        {
            case CurrencyData.CURRENCY_TYPE.GOLD:
                return currentGold;
            case CurrencyData.CURRENCY_TYPE.XEN:
                return currentXen;
            default:
                return 0;
        }
    }

    private int getItemCount(int key)
    {
        int count;
        if (inventory.TryGetValue(key, out count))
        {
            return count;
        }
        return 0;
    }
}
