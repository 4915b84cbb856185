/*
 * Holds an item reward as a key and a quantity tagged as an item bonus, valid only when
 * ItemData.DATA contains the key.
 */
using UnityEngine;

[System.Serializable]
public class BonusItem : Bonus {
	public int itemKey;
	public int value;
	
	public BonusItem (int itemKey, int value) {
		this.itemKey = itemKey;
		this.value = value;
		bonusType = BONUS_TYPE.ITEM;
	}
	
	public override bool isValid ()	{
		return ItemData.DATA.ContainsKey (itemKey);
	}
	
	public override string ToString () {
		return BONUS_TYPE.ITEM + ": " + itemKey + " Q: " + value;
	}
}
