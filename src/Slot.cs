/*
 * Pairs a fixed slot index with that slot's saved progress and the character object shown for it
 * in the scene. setCharacterGameObject can snap that object to the slot's world position, read
 * from the active background scene. It can also push the slot's character progress into the
 * object's CharacterScript.
 */
using UnityEngine;

public class Slot
{
    public readonly int slot;
    public SlotProgress slotProgress;
    public GameObject characterGameObject;

    public Slot(int slot, SlotProgress slotProgress)
    {
        this.slot = slot;
        setSlotProgress(slotProgress);
    }

    public void setSlotProgress(SlotProgress slotProgress)
    {
        this.slotProgress = slotProgress;
    }

    public void assignCharacter(CharacterProgress characterProgress)
    {
        slotProgress.assignCharacter(characterProgress);
    }

    public void setCharacterGameObject(
        GameObject characterGameObject,
        bool relocationInstantGameObject = false,
        bool assignCharacterProgress = false
    ) {
        // The slot index also selects the entry in characterWorldPosition; z is kept so the
        // object's depth stays as it was.
        this.characterGameObject = characterGameObject;

        if (relocationInstantGameObject)
        {
            Vector2 position = GameManager.getInstance().backgroundSceneManager.backgroundSceneActive.getData().characterWorldPosition[slot];
            this.characterGameObject.transform.position = new Vector3(position.x, position.y, this.characterGameObject.transform.position.z);
        }

        if (assignCharacterProgress)
        {
            CharacterScript characterScript = characterGameObject.GetComponent<CharacterScript>();
            characterScript.setCharacterProgress(slotProgress.characterProgress, slotProgress);
        }
    }
}
