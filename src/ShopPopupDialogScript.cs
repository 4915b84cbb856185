/*
 * Drives the item detail popup: name, localized description, attribute rows, price with sell-back,
 * and Buy and Sell buttons. The shop manager hands it the clicked tile and then the listing.
 * Setting the listing redraws the popup. Buy and Sell re-check their conditions, change inventory
 * and currency, save, and then refresh the tile, the popup and the currency labels. A listing is
 * priced in Xen when it has a positive Xen price, otherwise in gold, and all three methods apply
 * that same rule.
 */
using UnityEngine;

using UnityEngine.Purchasing;

using System.Collections.Generic;

using UnityEngine.UI;
using SmartLocalization;

public class ShopPopupDialogScript : MonoBehaviour
{
	private ShopItemData shopItemData;
	private ShopItemDisplayScript shopItemDisplayScript;
	
	//Attribute needed
	public GameObject popUpItemName;
	public GameObject popUpItemDescriptionAttribute;
	public GameObject popUpItemDescriptionText;

	public GameObject popUpItemPrice;
	public GameObject popUpItemCurrencyType;

	public GameObject popUpItemBuyButton;
	public GameObject popUpItemSellButton;

	/// <summary>
	/// The popup starts hidden. It is shown only when a tile click activates it.
	/// </summary>
	public void Awake()
	{
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The tile is kept so a buy or sell can refresh that tile's count and colour. It may be null,
	/// and the refresh is skipped when it is.
	/// </summary>
	public void setShopItemDisplay(ShopItemDisplayScript sids)
	{
		this.shopItemDisplayScript = sids;
	}

	public void setShopItemData(ShopItemData sid)
	{
		this.shopItemData = sid;
		this.reloadDisplay();
	}
	
	/// <summary>
	/// Needs a listing set first. Attribute rows are rebuilt the same way as on the tile, but with
	/// an icon for every stat row.
	/// </summary>
	public void reloadDisplay()
	{
		popUpItemName.GetComponent<Text>().text = shopItemData.itemData.name;

		// The description is looked up by the item's key through the language manager, so the text
		// follows the active language.
		string desc = SystemManager.getInstance().languageManager.GetTextValue(shopItemData.itemData.descriptionKey);

		popUpItemDescriptionText.GetComponent<Text>().text = desc;

		foreach (Transform child in this.popUpItemDescriptionAttribute.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
		Object obj = Resources.Load(ShopItemDisplayItemDescriptionAttribute.sPrefab);
		if(shopItemData.itemData.descriptionAttr != null)
		{
			foreach(KeyValuePair<string, HStringBool> entry in shopItemData.itemData.descriptionAttr)
			{
				GameObject _holder = (GameObject)Instantiate(obj);
				_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(null, entry.Key, entry.Value.sValue, entry.Value.bValue);

				_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
				_holder.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		
		if(shopItemData.itemData.rAttHappy != 0) 
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[1].sSpritePrefab), AttributeData.DATA[1].name, (int)shopItemData.itemData.rAttHappy, "*");

			_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHungry != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[3].sSpritePrefab), AttributeData.DATA[3].name, (int)shopItemData.itemData.rAttHungry, "*");

			_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHealth != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[4].sSpritePrefab), AttributeData.DATA[4].name, (int)shopItemData.itemData.rAttHealth, "*");
			
			_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rAttHygiene != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[2].sSpritePrefab), AttributeData.DATA[2].name, (int)shopItemData.itemData.rAttHygiene, "*");

			_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}
		if(shopItemData.itemData.rEP != 0)
		{
			GameObject _holder = (GameObject)Instantiate(obj);
			_holder.GetComponent<ShopItemDisplayItemDescriptionAttribute>().setData(PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[5].sSpritePrefab), AttributeData.DATA[5].name, (int)shopItemData.itemData.rEP, "*");

			_holder.transform.SetParent(this.popUpItemDescriptionAttribute.transform);
			_holder.transform.localScale = new Vector3(1, 1, 1);
		}


		// Xen wins whenever its price is positive. A listing with prices in both currencies is
		// therefore sold only for Xen.
		CurrencyData.CURRENCY_TYPE cdT = CurrencyData.CURRENCY_TYPE.XEN;
		if(shopItemData.priceFinalXen <= 0)
		{
			cdT = CurrencyData.CURRENCY_TYPE.GOLD;
		}
		popUpItemCurrencyType.GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(CurrencyData.DATA[(int)cdT].sSpritePrefab);

		int priceFinal = 0;
		int priceSellBack = 0;
		
		if(cdT == CurrencyData.CURRENCY_TYPE.XEN)
		{
			priceFinal = this.shopItemData.priceFinalXen;
			priceSellBack = this.shopItemData.priceSellBackFinalXen;
		} else
		{
			priceFinal = this.shopItemData.priceFinalGold;
			priceSellBack = this.shopItemData.priceSellBackFinalGold;
		}
		// Shows the buy price, then the sell-back price in red, with thousands grouped. For
		// example, 12345 and 6172 become "12,345 / 6,172", using the current culture's separator.
		popUpItemPrice.GetComponent<Text>().text = string.Format("{0:#,0}", priceFinal)+" / <color=#ff0000ff>"+string.Format("{0:#,0}", priceSellBack)+"</color>";

		// Buy is disabled by default. It is enabled only for a sellable listing with a positive
		// price that the player can afford under canBuyItem.
		popUpItemBuyButton.GetComponent<Button>().interactable = false;
		if(shopItemData.displayOnly == false && PlayerProgress.currentPlayerProgress.canBuyItem(shopItemData.itemData.key, cdT, priceFinal) == true && priceFinal > 0)
		{
			popUpItemBuyButton.GetComponent<Button>().interactable = true;
		}

		// Sell needs a positive sell-back price as well as canSellItem. An item whose final price
		// is 1 has a sell-back of 0, so it can never be sold.
		popUpItemSellButton.GetComponent<Button>().interactable = false;
		if(PlayerProgress.currentPlayerProgress.canSellItem(shopItemData.itemData.key) == true && priceSellBack > 0)
		{
			popUpItemSellButton.GetComponent<Button>().interactable = true;
		}
	}

	public ShopItemData getShopItemData()
	{
		return this.shopItemData;
	} 
	
	/// <summary>
	/// Runs from the Buy button. Affordability is checked again here rather than trusting the
	/// button state, since currency may have changed since the last redraw.
	/// </summary>
	public void BuyOnClick()
	{
		//BUY
		CurrencyData.CURRENCY_TYPE cdT = CurrencyData.CURRENCY_TYPE.XEN;
		if(shopItemData.priceFinalXen <= 0)
		{
			cdT = CurrencyData.CURRENCY_TYPE.GOLD;
		}
		int buyPrice = (cdT == CurrencyData.CURRENCY_TYPE.XEN) ? this.shopItemData.priceFinalXen: this.shopItemData.priceFinalGold;
		if(PlayerProgress.currentPlayerProgress.canBuyItem(this.shopItemData.itemData.key, cdT, buyPrice) == true && buyPrice > 0)
		{
			// Currency is deducted only after addItem succeeds. If the inventory rejects the item,
			// the player is not charged and sees the failure popup instead.
			if(PlayerProgress.currentPlayerProgress.addItem(this.shopItemData.itemData.key, 1) == true)
			{
				MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM, 1);
				
				// Passing a negative amount to addCurrencyValue makes the deduction.
				PlayerProgress.currentPlayerProgress.addCurrencyValue(cdT, -buyPrice);
				//Save
				SaveLoad.Save();

				// The save happens before the refreshes, so the redrawn tile, popup and labels all
				// read the progress that was just saved.
				if(this.shopItemDisplayScript != null)
				{
					this.shopItemDisplayScript.reloadDisplay();
				}

				this.reloadDisplay();
				ShopManager.instance.reloadUIFromProgress();
			} else
			{
				SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Shop.ShowPopUpDialog.Failed to Buy"));
			}
		} else
		{
			SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Shop.ShowPopUpDialog.Failed to Buy"));
		}
	}
	
	/// <summary>
	/// Mirrors BuyOnClick, paying out the sell-back price in the listing's currency.
	/// </summary>
	public void SellOnClick()
	{
		//SELL
		CurrencyData.CURRENCY_TYPE cdT = CurrencyData.CURRENCY_TYPE.XEN;
		if(shopItemData.priceFinalXen <= 0)
		{
			cdT = CurrencyData.CURRENCY_TYPE.GOLD;
		}
		int sellPrice = (cdT == CurrencyData.CURRENCY_TYPE.XEN) ? this.shopItemData.priceSellBackFinalXen: this.shopItemData.priceSellBackFinalGold;
		if(PlayerProgress.currentPlayerProgress.canSellItem(this.shopItemData.itemData.key) == true && sellPrice > 0)
		{
			// Currency is credited only after the item is actually removed from the inventory. A
			// failed removal shows the failure popup and pays nothing.
			if(PlayerProgress.currentPlayerProgress.removeItem(this.shopItemData.itemData.key) == true)
			{
				MusicMixer.playSfx(MusicData.SFX_SELL_ITEM, 1);
				
				PlayerProgress.currentPlayerProgress.addCurrencyValue(cdT, +sellPrice);
				//Save
				SaveLoad.Save();

				if(this.shopItemDisplayScript != null)
				{
					this.shopItemDisplayScript.reloadDisplay();
				}

				this.reloadDisplay();
				ShopManager.instance.reloadUIFromProgress();
			} else
			{
				SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Shop.ShowPopUpDialog.Failed to Sell"));
			}
		} else
		{
			SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Shop.ShowPopUpDialog.Failed to Sell"));
		}
	}
}
