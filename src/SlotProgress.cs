using System;
using UnityEngine;

/// <summary>
/// Saved state of one of the five slots: its number, and the slime living in it, if any. A slot is
/// bought when its slot item (SPECIAL_SLOTPLUS_A..E) is in the owner's inventory.
/// </summary>
[Serializable]
public class SlotProgress
{
    //0..4, the same index as SlotManager's slots
    public int slotNumber;
    public CharacterProgress characterProgress;
    public bool isAssign;

    private PlayerProgress playerProgress;

    public SlotProgress(int slotNumber, PlayerProgress playerProgress)
    {
        this.slotNumber = slotNumber;
        this.playerProgress = playerProgress;
        this.characterProgress = null;
        this.isAssign = false;
    }

    public bool isBought()
    {
        return playerProgress.inventory[HelperTamagoSlime.convertSlotKeyToItemKey(slotNumber)] > 0;
    }

    /// <summary>
    /// Puts the slime in this slot; null empties the slot.
    /// </summary>
    public void assignCharacter(CharacterProgress characterProgress)
    {
        this.characterProgress = characterProgress;
        this.isAssign = characterProgress != null;
    }
}
