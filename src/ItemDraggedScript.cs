/*
 * Inventory item tile that can be dragged onto the monitored slime. setItemData fills its sprite,
 * name and count. A drag spawns a floating copy that follows the pointer, and releasing it over
 * the active slot's character collider gives that item to the character. Dragging is allowed only
 * while the player holds at least one of the item, and the count is refreshed after each give.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class ItemDraggedScript : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Resource paths passed to PoolObjectUtil.createObject: the tile itself (used by ItemPopUp),
    /// the floating drag copy and the count label.
    /// </summary>
    public static string itemDummySPrefab = "Prefabs/UI/ItemPopUpItem/Dummy";
    public static string itemDummyDraggedSPrefab = "Prefabs/UI/ItemPopUpItem/DummyDragged";
    public static string countTextSPrefab = "Prefabs/UI/ItemPopUpItem/CountText";

    private GameObject itemBeingDragged;
    private Vector3 startPosition;
    private Transform startParent;

    private ItemData itemData;
    /// <summary>
    /// Set by updateCountText; it stays false until item data is assigned, so a fresh tile cannot
    /// be dragged.
    /// </summary>
    private bool dragable = false;

    public void setItemData(ItemData iD)
    {
        itemData = iD;

        GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(itemData.sSpritePrefab);

        updateNameText();
        updateCountText();
    }

    private void updateNameText()
    {
        transform.Find("NameText").GetComponent<Text>().text = itemData.name;
        // Also renames the GameObject; OnBeginDrag reuses this name for the dragged copy.
        name = itemData.name;
    }

    private void updateCountText()
    {
        int countItem = 0;
        // If the lookup throws, the error is logged, the count stays 0, and the tile shows 0x and
        // cannot be dragged.
        try
        {
            countItem = PlayerProgress.currentPlayerProgress.inventory[itemData.key];
        }
        catch (System.Exception)
        {
            Debug.Log("Error while getting Invetory");
        }

        transform.Find("CountText").GetComponent<Text>().text = countItem + "x";

        if(countItem > 0)
        {
            dragable = true;
        }
        else
        {
            dragable = false;
        }
    }
    void Awake()
    {
        // Creates the CountText child that updateCountText later finds by name, so this must run
        // before setItemData. The name is set explicitly because Instantiate appends "(Clone)".
        GameObject countText = (GameObject)Instantiate(PoolObjectUtil.createObject(countTextSPrefab));
        countText.name = "CountText";
        countText.transform.SetParent(transform);
        // SetParent keeps the world transform by default, so the local scale is reset to 1.
        countText.transform.localScale = new Vector3(1, 1, 1);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Drops any copy still held from an earlier drag, so at most one copy exists per tile.
        if (itemBeingDragged != null)
        {
            Destroy(itemBeingDragged);
            itemBeingDragged = null;
        }
        if(dragable)
        {
            itemBeingDragged = (GameObject)Instantiate(PoolObjectUtil.createObject(itemDummyDraggedSPrefab));
            itemBeingDragged.name = gameObject.name + " Dragged";
            itemBeingDragged.transform.Find("ItemDraggedIcon").GetComponent<Image>().sprite = gameObject.GetComponent<Image>().sprite;
            startPosition = itemBeingDragged.transform.Find("ItemDraggedIcon").transform.position;
            startParent = itemBeingDragged.transform.Find("ItemDraggedIcon").transform.parent;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (itemBeingDragged != null)
        {
            // Only the ItemDraggedIcon child is moved, to the pointer position given in screen
            // pixels.
            itemBeingDragged.transform.Find("ItemDraggedIcon").transform.position = eventData.position;
        }
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        if (itemBeingDragged != null)
        {
            // The copy is destroyed before the drop test. A drag that never produced a copy,
            // because the count was 0, skips the test entirely.
            Destroy(itemBeingDragged);
            itemBeingDragged = null;

            checkDraggedEnd(eventData);
        }
    }

    private void checkDraggedEnd(PointerEventData eventData)
    {
        // Converts the release point to world space with the main camera so it can be compared
        // against the slime's 2D collider bounds.
        Vector3 tmpPointerCoordinate = Camera.main.ScreenToWorldPoint(eventData.position);

        Slot slotMon = GameManager.getInstance().slotManager.getSlot(PlayerProgress.currentPlayerProgress.activeSlotMonitoring);

        if (slotMon.characterGameObject != null && slotMon.slotProgress.isAssign)
        {
            Bounds spriteCharBounds = slotMon.characterGameObject.GetComponent<Collider2D>().bounds;
            // z is taken from the bounds' centre so that only x and y decide whether the point
            // lies inside the box.
            if (spriteCharBounds.Contains(new Vector3(tmpPointerCoordinate.x, tmpPointerCoordinate.y, spriteCharBounds.center.z)))
            {
                // The inventory is read again here because it may have changed since the drag
                // began.
                if (PlayerProgress.currentPlayerProgress.inventory[itemData.key] > 0)
                {
                    slotMon.characterGameObject.GetComponent<CharacterScript>().giveItem(itemData.key);
                    // Refreshes the label and the draggable flag after the give.
                    updateCountText();
                }
            }
        }
    }
}
