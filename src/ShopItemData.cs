/*
 * Holds one shop listing: an item, whether it is display-only, and gold and Xen prices already
 * discounted and halved for sell-back. All price maths happens once in the constructor, so the
 * fields are fixed values. The static tables build the standard catalogue and a set of alternative
 * listings. Each entry is constructed when the class is first used, and each reads ItemData.DATA
 * by index.
 */
using UnityEngine;

public class ShopItemData
{
	public ItemData itemData;
	public bool displayOnly = false;

	public int priceFinalGold = 0;
	public int priceFinalXen = 0;

	public int priceSellBackFinalGold = 0;
	public int priceSellBackFinalXen = 0;

	public double disc;

	/// <summary>
	/// The disc argument is a percentage, so 0 means full price. displayOnly marks a listing that
	/// is shown but cannot be bought.
	/// </summary>
	public ShopItemData(ItemData itemData, double disc = 0, bool displayOnly = false)
	{
		this.itemData = itemData;
		this.displayOnly = displayOnly;

		this.disc = disc;

		int priceGold = this.itemData.priceGold;
		int priceXen = this.itemData.priceXen;

		// The discount is applied in double and cast to int, which drops the fraction. For
		// example, a price of 100 at 10% gives 100 - 10 = 90, and a price of 15 at 10% gives 13.5,
		// which becomes 13.
		this.priceFinalGold = (int)(this.itemData.priceGold - (this.itemData.priceGold * (disc / 100)));
		this.priceFinalXen = (int)(this.itemData.priceXen - (this.itemData.priceXen * (disc / 100)));
		// If discounting rounds a non-zero price down to 0, the full price is restored. For
		// example, a price of 1 at 10% gives 0.9, which becomes 0 and is then reset to 1; a 100%
		// discount likewise leaves the full price. A listing can therefore only be free when its
		// base price is 0.
		if(priceGold > 0 && this.priceFinalGold == 0)
		{
			this.priceFinalGold = priceGold;
		}
		if(priceXen > 0 && this.priceFinalXen == 0)
		{
			this.priceFinalXen = priceXen;
		}
		
		// Sell-back is half the final price, using integer division. For example, 90 gives 45 and
		// 13 gives 6, while a final price of 1 gives 0, which makes the item unsellable in the
		// popup.
		this.priceSellBackFinalGold = (int)(this.priceFinalGold / 2);
		this.priceSellBackFinalXen = (int)(this.priceFinalXen / 2);
	}

	//static static data in storeListing
	public static ShopItemData[] LIST_SHOP = new ShopItemData[]{
		new ShopItemData(ItemData.DATA[0]),
		new ShopItemData(ItemData.DATA[1], displayOnly:true),
		new ShopItemData(ItemData.DATA[2], displayOnly:true),
		new ShopItemData(ItemData.DATA[3]),
		new ShopItemData(ItemData.DATA[4]),
		new ShopItemData(ItemData.DATA[5]),
		new ShopItemData(ItemData.DATA[6], displayOnly:true),
		new ShopItemData(ItemData.DATA[7], displayOnly:true),
		new ShopItemData(ItemData.DATA[8]),
		new ShopItemData(ItemData.DATA[9]),
		new ShopItemData(ItemData.DATA[10]),
		new ShopItemData(ItemData.DATA[11], displayOnly:true),
		new ShopItemData(ItemData.DATA[12], displayOnly:true),
		new ShopItemData(ItemData.DATA[13]),
		new ShopItemData(ItemData.DATA[14]),

		new ShopItemData(ItemData.DATA[15]),
		new ShopItemData(ItemData.DATA[16]),
		new ShopItemData(ItemData.DATA[17]),
		new ShopItemData(ItemData.DATA[20], displayOnly:true),

		new ShopItemData(ItemData.DATA[21]),
		new ShopItemData(ItemData.DATA[22]),
		new ShopItemData(ItemData.DATA[23]),
		new ShopItemData(ItemData.DATA[24]),

		new ShopItemData(ItemData.DATA[27]),
	};

	/// <summary>
	/// Seven rows, indexed 0 to 6. The shop manager picks a row by DayOfWeek, with Sunday as 0. A
	/// row's entries replace standard listings that share the same item key, so a row can change an
	/// item's price or add it to that day's stock.
	/// </summary>
	public static ShopItemData[][] LIST_SHOP_DIALY = new ShopItemData[][]{
		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[0], 10),
			new ShopItemData(ItemData.DATA[4], 10),
			new ShopItemData(ItemData.DATA[5], 10),
			new ShopItemData(ItemData.DATA[9], 10),
			new ShopItemData(ItemData.DATA[10], 10),
			new ShopItemData(ItemData.DATA[14], 10),
			new ShopItemData(ItemData.DATA[27], 10)
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[1], 10),
			new ShopItemData(ItemData.DATA[6], 10),
			new ShopItemData(ItemData.DATA[11], 10),
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[2], 10),
			new ShopItemData(ItemData.DATA[7], 10),
			new ShopItemData(ItemData.DATA[12], 10),
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[3], 10),
			new ShopItemData(ItemData.DATA[8], 10),
			new ShopItemData(ItemData.DATA[13], 10),
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[1]),
			new ShopItemData(ItemData.DATA[2]),
			new ShopItemData(ItemData.DATA[6]),
			new ShopItemData(ItemData.DATA[7]),
			new ShopItemData(ItemData.DATA[11]),
			new ShopItemData(ItemData.DATA[12])
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[0], 10),
			new ShopItemData(ItemData.DATA[1], 10),
			new ShopItemData(ItemData.DATA[2], 10),
			new ShopItemData(ItemData.DATA[5], 10),
			new ShopItemData(ItemData.DATA[6], 10),
			new ShopItemData(ItemData.DATA[7], 10),
			new ShopItemData(ItemData.DATA[10], 10),
			new ShopItemData(ItemData.DATA[11], 10),
			new ShopItemData(ItemData.DATA[12], 10),
			new ShopItemData(ItemData.DATA[27], 25)
		},

		new ShopItemData[]{
			new ShopItemData(ItemData.DATA[1]),
			new ShopItemData(ItemData.DATA[2]),
			new ShopItemData(ItemData.DATA[3]),
			new ShopItemData(ItemData.DATA[4]),
			new ShopItemData(ItemData.DATA[6]),
			new ShopItemData(ItemData.DATA[7]),
			new ShopItemData(ItemData.DATA[8]),
			new ShopItemData(ItemData.DATA[9]),
			new ShopItemData(ItemData.DATA[11]),
			new ShopItemData(ItemData.DATA[12]),
			new ShopItemData(ItemData.DATA[13]),
			new ShopItemData(ItemData.DATA[14]),
			new ShopItemData(ItemData.DATA[27], 10)
		},
	};
}
