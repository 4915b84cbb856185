using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rewards that touch the player's slimes: giving rolled bonuses to the progress, the reward of a
/// released slime, and offering new slimes won as bonuses.
/// </summary>
public class SystemManagerCharacter
{
    /// <summary>
    /// Adds a currency or item bonus to the current progress and lists its icon and amount in
    /// listSSprite. A character bonus is not given here: it goes to listCharacter (dropped when that
    /// list is null), to be offered with ShowConfirmGetNewCharacter. Nothing is saved; the caller
    /// saves.
    /// </summary>
    public static void addBonusToProgressExceptCharacter(Bonus bonus, List<HStringString> listSSprite, List<BonusCharacter> listCharacter = null)
    {
        if (bonus == null || !bonus.isValid())
        {
            return;
        }

        switch (bonus.bonusType)
        {
            case Bonus.BONUS_TYPE.CURRENCY:
                BonusCurrency bonusCurrency = (BonusCurrency)bonus;
                PlayerProgress.currentPlayerProgress.addCurrencyValue(bonusCurrency.curType, bonusCurrency.value);
                if (listSSprite != null)
                {
                    listSSprite.Add(new HStringString(CurrencyData.DATA[(int)bonusCurrency.curType].sSpritePrefab, string.Empty + bonusCurrency.value));
                }
                break;

            case Bonus.BONUS_TYPE.ITEM:
                BonusItem bonusItem = (BonusItem)bonus;
                // Added one by one, so a storage that fills up keeps what fits and only that is
                // listed.
                int added = 0;
                for (int i = 0; i < bonusItem.value; i++)
                {
                    if (!PlayerProgress.currentPlayerProgress.addItem(bonusItem.itemKey, 1))
                    {
                        break;
                    }
                    added++;
                }
                if (added > 0 && listSSprite != null)
                {
                    listSSprite.Add(new HStringString(ItemData.DATA[bonusItem.itemKey].sSpritePrefab, added + "x"));
                }
                break;

            case Bonus.BONUS_TYPE.CHARACTER:
                if (listCharacter != null)
                {
                    BonusCharacter bonusCharacter = (BonusCharacter)bonus;
                    listCharacter.Add(bonusCharacter);
                    if (listSSprite != null)
                    {
                        listSSprite.Add(new HStringString(CharacterData.DATA[bonusCharacter.characterKey].sSpritePrefab, "1x"));
                    }
                }
                break;
        }

        // In the Game scene the gold and XEN shown follow the new balance at once.
        if (GameManager.getInstance() != null)
        {
            GameManager.getInstance().uiManager.reloadUIFromProgress();
        }
    }

    /// <summary>
    /// Rolls the release reward of a slime, gives it, saves, and shows it in one popup. New slimes
    /// in the reward are offered after the popup; onEnd runs when all is done.
    /// </summary>
    public static void processReleaseBonus(BonusData[] releaseBonus, System.Action onEnd)
    {
        List<HStringString> listSSprite = new List<HStringString>();
        List<BonusCharacter> listCharacter = new List<BonusCharacter>();

        List<Bonus> listBonus = BonusData.getBonusGatcha(releaseBonus, false);
        foreach (Bonus bonus in listBonus)
        {
            addBonusToProgressExceptCharacter(bonus, listSSprite, listCharacter);
        }

        SaveLoad.Save();

        MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM, 1f);
        string message = listSSprite.Count > 0 ? "Your Slime has been released. It left you:" : "Your Slime has been released.";
        SystemManager.ShowAllBonusPopUp(message, listSSprite, (bool confirm) => {
            if (listCharacter.Count > 0)
            {
                ShowConfirmGetNewCharacter(listCharacter, onEnd);
            }
            else if (onEnd != null)
            {
                onEnd();
            }
        });
    }

    /// <summary>
    /// Offers each new slime, one popup after another. A slime goes into the first bought slot with
    /// no slime when the player says yes; with no such slot it is let go. onEnd runs after the
    /// last popup.
    /// </summary>
    public static void ShowConfirmGetNewCharacter(List<BonusCharacter> listCharacter, System.Action onEnd)
    {
        confirmGetNewCharacter(listCharacter, 0, onEnd);
    }

    private static void confirmGetNewCharacter(List<BonusCharacter> listCharacter, int index, System.Action onEnd)
    {
        if (index >= listCharacter.Count)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            return;
        }

        BonusCharacter bonusCharacter = listCharacter[index];
        CharacterData characterData = CharacterData.DATA[bonusCharacter.characterKey];
        List<HStringString> listSSprite = new List<HStringString>() {
            new HStringString(characterData.sSpritePrefab, characterData.name)
        };

        SlotProgress freeSlot = getFreeSlot();
        if (freeSlot == null)
        {
            SystemManager.ShowPopUp(PopUpMessage.TYPE.BONUS_NORMAL, string.Format("You found {0}, but there is no empty slot for it. It went back to the wild.", characterData.name), (bool confirm) => {
                confirmGetNewCharacter(listCharacter, index + 1, onEnd);
            }, null, null, listSSprite);
            return;
        }

        string slotName = ItemData.DATA[HelperTamagoSlime.convertSlotKeyToItemKey(freeSlot.slotNumber)].name;
        SystemManager.ShowPopUp(PopUpMessage.TYPE.BONUS_YES_NO, string.Format("You found {0}! Take it home to {1}?", characterData.name, slotName), (bool confirm) => {
            if (confirm)
            {
                CharacterProgress characterProgress = new CharacterProgress(bonusCharacter.characterKey);
                characterProgress.addAttribute(AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT, bonusCharacter.bonusEP);
                freeSlot.assignCharacter(characterProgress);
                SaveLoad.Save();
            }
            confirmGetNewCharacter(listCharacter, index + 1, onEnd);
        }, null, null, listSSprite);
    }

    /// <summary>
    /// The first bought slot without a slime, or null.
    /// </summary>
    private static SlotProgress getFreeSlot()
    {
        for (int i = 0; i < SlotManager.MAX_SLOT; i++)
        {
            SlotProgress slotProgress = PlayerProgress.currentPlayerProgress.getSlot(i);
            if (slotProgress.isBought() && slotProgress.characterProgress == null)
            {
                return slotProgress;
            }
        }
        return null;
    }
}
