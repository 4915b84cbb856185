/*
 * Renders one shop listing as a tile. It shows the category icon, item icon, name, owned count and
 * a row for each attribute, plus a not-for-sale overlay. setShopItemData stores the listing and
 * redraws the tile, and reloadDisplay can be called again after a purchase or sale. Clicking the
 * tile plays a sound and asks the shop manager to toggle the detail popup for this listing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ShopItemDisplayScript : MonoBehaviour, IPointerClickHandler
{
	public static string shopItemDisplaySPrefab = "Prefabs/Shop/ShopItemDisplay";
	
	public GameObject itemIconType;
	public GameObject itemIcon;
	public GameObject itemCountText;
	public GameObject itemNameText;

	public GameObject itemDescriptionAttribute;
	public GameObject backgroundBlack;

	public GameObject backgroundNotForSale;
	
	private ShopItemData shopItemData;

	/// <summary>
	/// Any call to reloadDisplay needs this listing set first, because every line of it reads
	/// shopItemData.
	/// </summary>
	public void setShopItemData(ShopItemData siD)
	{
		this.shopItemData = siD;
		this.reloadDisplay();
	}
	
	public void reloadDisplay()
	{
		// The category icon is chosen by indexing ITEM_CATEGORY_SPREFAB with the item's type
		// value.
		itemIconType.GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[shopItemData.itemData.type], true);
		
		itemIcon.GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(shopItemData.itemData.sSpritePrefab, true);
		itemNameText.GetComponent<Text>().text = shopItemData.itemData.name;
		// Shows the owned count from the inventory keyed by the item key, such as "3x".
		itemCountText.GetComponent<Text>().text = PlayerProgress.currentPlayerProgress.inventory[shopItemData.itemData.key]+"x";

		// Attribute rows are rebuilt from scratch on each reload, so old children are destroyed
		// before new ones are added.
		foreach (Transform child in this.itemDescriptionAttribute.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
		Object obj = Resources.Load(ShopItemDisplayItemDescriptionAttribute.sPrefab);
		if(shopItemData.itemData.descriptionAttr != null)
		{
			foreach(KeyValuePair<string, HStringBool> entry in shopItemData.itemData.descriptionAttr)
			{
				// Free-text attribute rows carry no icon, so setData hides the image. The bool on
				// each entry decides whether the value text turns red.
				GameObject _holder = (GameObject)Instantiate(obj);
				_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(null, entry.Key, entry.Value.sValue, entry.Value.bValue);
				
				_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
				// Unit scale is restored after reparenting, so the row keeps its prefab size under
				// the layout.
				_holder.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		
		// Only non-zero stat effects get a row. Each effect is cast to int, and the int setData
		// overload formats it with a sign and a "*" suffix. For example, 5 shows "+5*", while -3
		// shows "-3*" in red.
		if(shopItemData.itemData.rAttHappy != 0) 
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			Sprite _greenIcon = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[1].sSpritePrefab);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(_greenIcon, AttributeData.DATA[1].name, (int)shopItemData.itemData.rAttHappy, "*");
			
			_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHungry != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[3].sSpritePrefab), AttributeData.DATA[3].name, (int)shopItemData.itemData.rAttHungry, "*");

			_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHealth != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[4].sSpritePrefab), AttributeData.DATA[4].name, (int)shopItemData.itemData.rAttHealth, "*");

			_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHygiene != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[2].sSpritePrefab), AttributeData.DATA[2].name, (int)shopItemData.itemData.rAttHygiene, "*");

			_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rEP != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[5].sSpritePrefab), AttributeData.DATA[5].name, (int)shopItemData.itemData.rEP, "*");

			_holder.transform.SetParent(this.itemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}

		// Both overlays follow displayOnly, so a reused tile is reset correctly whichever state it
		// had before.
		if(shopItemData.displayOnly)
		{
			backgroundBlack.SetActive(true);
			backgroundNotForSale.SetActive(true);
		} else
		{
			backgroundBlack.SetActive(false);
			backgroundNotForSale.SetActive(false);
		}


		(itemCountText.GetComponent<Text>()).color = new Color(0, 0, 0);
		// The colour is reset to black first, so a tile redrawn after a sale stops showing red
		// once the item is no longer full.
		if(PlayerProgress.currentPlayerProgress.isItemFull(shopItemData.itemData.key))
		{
			(itemCountText.GetComponent<Text>()).color = new Color(1, 0, 0);
		}
	}
	
	/// <summary>
	/// Clicking the same listing again while its popup is open closes the popup instead of
	/// reopening it.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		MusicMixer.playSfx(MusicData.SFX_SELECT_ITEM, 1);
		ShopManager.instance.showShopPopUpDialog(this, shopItemData);
	}
}
