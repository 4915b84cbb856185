/*
 * Toggleable popup listing the items for one attribute in a horizontal scroll snap. showItemPopUp
 * picks the list by attribute type, clears the old tiles and adds one ItemDraggedScript tile per
 * item key. If the same type is requested while the popup is open, it closes instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; 
using UnityEngine.UI.Extensions;

public class ItemPopUp : MonoBehaviour
{
    public ScrollRect scrollRect;
    public HorizontalScrollSnap horizontalScrollSnap;

    public GameObject scrollContentLayout;

    //Item List
    public static int[] listItemForFood = { 0, 1, 2, 3, 4 };
    /// <summary>
    /// Each static list holds the ItemData.DATA keys shown for one attribute, in display order, and
    /// is shared by every popup.
    /// </summary>
    public static int[] listItemForHealth = { 5, 6, 7, 8, 9 };
    public static int[] listItemForHygiene = { 10, 11, 12, 13, 14 };
    public static int[] listItemForHappy = { 15, 16, 17 };

    public AttributeData.ATTRIBUTE_TYPE displayType = AttributeData.ATTRIBUTE_TYPE.HAPPY;

    // Use this for initialization
    void Start()
    {
        // Hides the popup at scene start so the first showItemPopUp call opens it.
        gameObject.SetActive(false);
    }

    public void showItemPopUp(int itype = 1)
    {
        // The int is cast directly to the enum; a value with no matching case below opens the
        // popup with no tiles.
        AttributeData.ATTRIBUTE_TYPE type = (AttributeData.ATTRIBUTE_TYPE)itype;

        // Example: with HAPPY open, asking for HEALTH closes the popup here, so the check below
        // reopens it with the health list. Asking for HAPPY again leaves it open, so the else
        // branch closes it.
        if (displayType != type)
        {
            gameObject.SetActive(false);
        }
        displayType = type;


        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            clearListItem();
            switch (type)
            {
                case AttributeData.ATTRIBUTE_TYPE.HAPPY:
                    createListItem(listItemForHappy);
                    break;
                case AttributeData.ATTRIBUTE_TYPE.HEALTH:
                    createListItem(listItemForHealth);
                    break;
                case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
                    createListItem(listItemForHygiene);
                    break;
                case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
                    createListItem(listItemForFood);
                    break;
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void clearListItem()
    {
        GameObject[] childern;
        // RemoveAllChildren hands back the removed pages, and each one is then destroyed.
        horizontalScrollSnap.RemoveAllChildren(out childern);
        foreach (GameObject child in childern)
        {
            Destroy(child);
        }
    }

    private void createListItem(int[] listItem)
    {
        foreach (int itm in listItem)
        {
            ItemData itemData = ItemData.DATA[itm];

            GameObject newItem = (GameObject)Instantiate(PoolObjectUtil.createObject(ItemDraggedScript.itemDummySPrefab));
            horizontalScrollSnap.AddChild(newItem);
            // Scale is reset to 1 after the tile is added to the scroll snap, and the layout is
            // updated once, after the loop.
            newItem.transform.localScale = new Vector3(1, 1, 1);
            newItem.GetComponent<ItemDraggedScript>().setItemData(itemData);
        }
        horizontalScrollSnap.UpdateLayout();
    }
}
