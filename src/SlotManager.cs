/*
 * Keeps a fixed array of five Slot wrappers over the current player progress and builds the
 * character objects shown for them under characterGroup. Awake fills the array from saved
 * progress, and reloadSlotCharacterGameObject rebuilds the scene objects from it. assignCharacter
 * puts a character into an empty slot and saves. refreshUIMonitoring pushes the monitored slot's
 * stats, experience, insurance and evolution state into the shared UI, falling back to defaults
 * when the slot has no character.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SlotManager : MonoBehaviour
{
    public static readonly int MAX_SLOT = 5;

    public GameObject characterGroup;

    /// <summary>
    /// Indexed 0 to MAX_SLOT-1, the same numbers passed to PlayerProgress.getSlot.
    /// </summary>
    private Slot[] slots = new Slot[MAX_SLOT];

    void Awake()
    {
        // Filling in Awake means the slots exist before this object's Start and before any later
        // call to getSlot.
        reloadSlotProgress();
    }

    void Start()
    {
    }


    public void assignCharacter(
        int slot,
        CharacterProgress characterProgress,
        bool createGameObject = false
    ) {
        // A slot that is already assigned is left untouched, and nothing is saved.
        if(getSlot(slot).slotProgress.isAssign)
        {
            Debug.Log("Assign Character Slot "+slot+" failed. character already signed");
            return;
        }

        getSlot(slot).assignCharacter(characterProgress);

        if (createGameObject)
        {
            var go = createCharacterGameObject(characterProgress, getSlot(slot).slotProgress);
            // Only relocation is requested, because createCharacterGameObject has already given
            // the script its character progress.
            getSlot(slot).setCharacterGameObject(go, true, false);
        }

        SaveLoad.Save();
    }

    public void reloadSlotProgress()
    {
        for (int i = 0; i < MAX_SLOT; i++)
        {

            // Existing Slot objects are rebound instead of replaced, so their characterGameObject
            // references survive a reload; only the first call creates them.
            if (slots[i] != null)
            {
                slots[i].setSlotProgress( PlayerProgress.currentPlayerProgress.getSlot(i) );
            }
            else
            {
                slots[i] = new Slot(i, PlayerProgress.currentPlayerProgress.getSlot(i));
            }
        }
    }


    public void reloadSlotCharacterGameObject()
    {
        //DELETE LAMA
        foreach (Transform child in characterGroup.transform)
        {
            // Every child under characterGroup is destroyed, tracked or not; Unity defers Destroy
            // to the end of the frame, so old and new objects coexist until then.
            Destroy(child.gameObject);
        }

        //reload
        for (int i = 0; i < MAX_SLOT; i++)
        {
            if (slots[i].slotProgress.characterProgress != null)
            {
                var go = createCharacterGameObject(slots[i].slotProgress.characterProgress, slots[i].slotProgress);
                getSlot(i).setCharacterGameObject(go, true, false);
            }
            else
            {
                // A slot without a character is forced back to unassigned, so assignCharacter will
                // accept it later.
                slots[i].slotProgress.isAssign = false;

                if (slots[i].characterGameObject != null)
                {
                    slots[i].characterGameObject = null;
                    Destroy(slots[i].characterGameObject);
                }
            }
        }
    }

    public GameObject createCharacterGameObject(CharacterProgress characterProgress, SlotProgress slotProgress)
    {
        CharacterData cd = CharacterData.DATA[characterProgress.typeBasicCharacter];
        var prefabSlime = PoolObjectUtil.createObject(cd.sPrefab);
        var slime = Instantiate(prefabSlime) as GameObject;
        // Parenting keeps the world position here; callers relocate the object afterwards through
        // setCharacterGameObject.
        slime.transform.SetParent(characterGroup.transform);
        CharacterScript characterScript = slime.GetComponent<CharacterScript>();
        characterScript.setCharacterProgress(characterProgress, slotProgress);

        return slime;
    }

    public Slot getSlot(int slot)
    {
        // Out-of-range indices are clamped rather than rejected: 7 returns slot 4 and -2 returns
        // slot 0.
        if(slot >= slots.Length)
        {
            slot = slots.Length - 1;
        }
        else if (slot < 0)
        {
            slot = 0;
        }

        return slots[slot];
    }






    public void refreshUIMonitoring()
    {
        // The monitored slot number goes through the same clamp in getSlot.
        SlotProgress sp = getSlot( PlayerProgress.currentPlayerProgress.activeSlotMonitoring ).slotProgress;

        if (sp != null)
        {
            var cp = sp.characterProgress;
            if (cp != null)
            {
                CharacterData cd = CharacterData.DATA[cp.typeBasicCharacter];

                {
                    GameManager.getInstance().uiManager.attributeBar.maxHappy = cd.maxAttributeHappy;
                    GameManager.getInstance().uiManager.attributeBar.maxHygiene = cd.maxAttributeHygiene;
                    GameManager.getInstance().uiManager.attributeBar.maxHealth = cd.maxAttributeHealth;
                    GameManager.getInstance().uiManager.attributeBar.maxHungry = cd.maxAttributeHungry;

                    GameManager.getInstance().uiManager.attributeBar.setHappyValue(cp.currentAttributeHappy);
                    GameManager.getInstance().uiManager.attributeBar.setHygieneValue(cp.currentAttributeHygiene);
                    GameManager.getInstance().uiManager.attributeBar.setHealthValue(cp.currentAttributeHealth);
                    GameManager.getInstance().uiManager.attributeBar.setHungryValue(cp.currentAttributeHungry);

                    //experience
                    GameManager.getInstance().uiManager.experienceBar.setMaxExperience(CharacterData.DATA[cp.typeBasicCharacter].getMaxEP());
                    GameManager.getInstance().uiManager.experienceBar.setExperience(cp.currentEP);

                    //insurance
                    GameManager.getInstance().uiManager.insuranceTicketUI.setIsThereSlime(true);
                    GameManager.getInstance().uiManager.insuranceTicketUI.setIsInsured(cp.isInsured);
                }

                //evolution
                if (cp.canEvolution() || cp.canStepEvolution())
                {
                    GameManager.getInstance().uiManager.evolutionButtonScript.setGlow(true);
                }
                else
                {
                    GameManager.getInstance().uiManager.evolutionButtonScript.setGlow(false);
                }
            }
            else
            {
                refreshUIMonitoringDefault();
            }
        }
        else
        {
            refreshUIMonitoringDefault();
        }


        {
            // The slot image is refreshed in every case, empty or not, from the item mapped to the
            // active slot's key.
            var id = ItemData.DATA[HelperTamagoSlime.convertSlotKeyToItemKey(PlayerProgress.currentPlayerProgress.activeSlotMonitoring)];
            GameManager.getInstance().uiManager.slotImage.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(id.sSpritePrefab);
        }
    }

    private void refreshUIMonitoringDefault()
    {
        // The defaults show empty bars scaled to 100, experience 0 of 1000, no insurance and no
        // slime.
        GameManager.getInstance().uiManager.attributeBar.maxHappy = 100;
        GameManager.getInstance().uiManager.attributeBar.maxHygiene = 100;
        GameManager.getInstance().uiManager.attributeBar.maxHealth = 100;
        GameManager.getInstance().uiManager.attributeBar.maxHungry = 100;

        GameManager.getInstance().uiManager.attributeBar.setHappyValue(0);
        GameManager.getInstance().uiManager.attributeBar.setHygieneValue(0);
        GameManager.getInstance().uiManager.attributeBar.setHealthValue(0);
        GameManager.getInstance().uiManager.attributeBar.setHungryValue(0);

        //experience
        GameManager.getInstance().uiManager.experienceBar.setMaxExperience(1000);
        GameManager.getInstance().uiManager.experienceBar.setExperience(0);

        //insurace
        GameManager.getInstance().uiManager.insuranceTicketUI.setIsInsured(false);
        GameManager.getInstance().uiManager.insuranceTicketUI.setIsThereSlime(false);
    }
}
