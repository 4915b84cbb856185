/*
 * Describes possible rewards as weighted templates and rolls them into concrete Bonus objects. The
 * constructor used fixes each instance as one of four kinds: a currency amount range, an item key
 * with a quantity range, a character key with an EP amount, or a group of nested templates with
 * weights for how many members to draw. getBonusGatcha filters a list by chance, and
 * convertBonusDataToBonus turns each template that passes into zero or more Bonus objects,
 * recursing into groups.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusData {
	public enum BONUS_DATA_TYPE {
		CURRENCY,
		ITEM,
		CHARACTER,
		GROUP
	}

	/// <summary>
	/// Selects which set of fields below is meaningful; fields of the other kinds stay at their
	/// default values.
	/// </summary>
	public BonusData.BONUS_DATA_TYPE bonusType;
	
	public CurrencyData.CURRENCY_TYPE curType;
	public int curValueMin;
	public int curValueMax;
	
	public int itemKey;
	public int itemValueMin;
	public int itemValueMax;
	
	public int characterKey;
	public int characterBonusEP;
	
	public float chance;
	
	public BonusData[] bonusDataGroup;
	/// <summary>
	/// GROUP weights by draw count: entry i is the weight for drawing i + 1 distinct members.
	/// </summary>
	public float[] chanceQ;
	
	public BonusData (float chance, BonusData[] bonusDataGroup, float[] chanceQ) {
		this.bonusType = BonusData.BONUS_DATA_TYPE.GROUP;
		this.bonusDataGroup = bonusDataGroup;
		this.chanceQ = chanceQ;
		this.chance = chance;
		this.limitChance ();
	}
	
	public BonusData (float chance, CharacterData.CHARACTER_TYPE characterType, int characterBonusEP) : this (chance, (int)characterType, characterBonusEP) {
	}
	
	public BonusData (float chance, int characterKey, int characterBonusEP) {
		this.bonusType = BonusData.BONUS_DATA_TYPE.CHARACTER;
		this.characterKey = characterKey;
		this.chance = chance;
		this.characterBonusEP = characterBonusEP;
		this.limitChance ();
	}
	
	public BonusData (float chance, CurrencyData.CURRENCY_TYPE curType, int valueMin, int valueMax) {
		this.bonusType = BonusData.BONUS_DATA_TYPE.CURRENCY;
		this.curType = curType;
		this.curValueMin = valueMin;
		this.curValueMax = valueMax;
		// Reversed bounds are swapped, so (20, 10) is stored as 10 to 20.
		if (valueMin > valueMax) {
			this.curValueMax = valueMin;
			this.curValueMin = valueMax;
		}
		this.chance = chance;
		this.limitChance ();
	}
	
	public BonusData (float chance, ItemData.ITEM_TYPE itemType) : this (chance, (int)itemType) {
	}
	
	public BonusData (float chance, ItemData.ITEM_TYPE itemType, int minQ, int maxQ) : this (chance, (int)itemType, minQ, maxQ) {
	}
	
	public BonusData (float chance, int itemKey) : this (chance, itemKey, 1, 1) {
	}
	
	public BonusData (float chance, int itemKey, int minQ, int maxQ) {
		this.bonusType = BonusData.BONUS_DATA_TYPE.ITEM;
		this.itemKey = itemKey;
		this.chance = chance;
		this.itemValueMin = minQ;
		this.itemValueMax = maxQ;
		this.limitChance ();
	}
	
	/// <summary>
	/// Clamps chance into 0 to 100, so 150 becomes 100 and -5 becomes 0.
	/// </summary>
	private void limitChance () {
		if (this.chance <= 0.0f) {
			this.chance = 0.0f;
		} else if (this.chance >= 100.0f) {
			this.chance = 100.0f;
		}
	}
	
	public static List<Bonus> getBonusGatcha (BonusData[] listBonusDataOriginal, bool alwaysGatchaEachItem = false) {
		List<Bonus> listBonus = new List<Bonus> ();
		// One roll is shared by every entry unless alwaysGatchaEachItem is set. With a roll of 40,
		// entries at 50 and 100 pass and one at 25 does not, and any entry passes whenever a
		// lower-chance entry does.
		float chance = HelperTamagoSlime.getRandomGatcha (0, 100);
		foreach (BonusData bonusData in listBonusDataOriginal) {
			if (alwaysGatchaEachItem) {
				chance = HelperTamagoSlime.getRandomGatcha (0, 100);
			}
			if (chance <= bonusData.chance) {
				List<Bonus> listConvert = BonusData.convertBonusDataToBonus (bonusData);
				foreach (Bonus bonus in listConvert) {
					listBonus.Add (bonus);
				}
			}
		}
		
		return listBonus;
	}
	
	public static List<Bonus> convertBonusDataToBonus (BonusData bonusData) {
		switch (bonusData.bonusType) {
		case BonusData.BONUS_DATA_TYPE.CURRENCY:
			// Integer Random.Range excludes its upper bound, hence the + 1: a range of 10 to 25
			// yields 10 through 25.
			int curValue = Random.Range (bonusData.curValueMin, bonusData.curValueMax + 1);
			List<Bonus> listCur = new List<Bonus> {
				new BonusCurrency (bonusData.curType, curValue)
			};
			return listCur;
			
		case BonusData.BONUS_DATA_TYPE.ITEM:
			int valueItem = Random.Range (bonusData.itemValueMin, bonusData.itemValueMax + 1);
			BonusItem bonusItem = new BonusItem (bonusData.itemKey, valueItem);
			// An item or character key missing from its table breaks out to the final return,
			// yielding an empty list.
			if (bonusItem.isValid ()) {
				List<Bonus> listItem = new List<Bonus> {bonusItem};
				return listItem;
			}
			
			break;
		case BONUS_DATA_TYPE.CHARACTER:
			BonusCharacter bonusCharacter = new BonusCharacter (bonusData.characterKey, bonusData.characterBonusEP);
			if (bonusCharacter.isValid ()) {
				List<Bonus> listCharacter = new List<Bonus> {bonusCharacter};
				return listCharacter;
			}
			break;
		case BonusData.BONUS_DATA_TYPE.GROUP:
			// Members are copied so that drawing without replacement through RemoveAt leaves the
			// template's own array intact.
			List<BonusData> listBonusData = new List<BonusData> ();
			foreach (BonusData group in bonusData.bonusDataGroup) {
				listBonusData.Add (group);
			}
			
			float[] chanceQ = bonusData.chanceQ;
			if (listBonusData.Count > 0) {
				int countBonusData = listBonusData.Count;
				// Weights are trimmed, or padded with zeros, to the member count, so the chosen
				// index never passes the last member.
				if (chanceQ.Length != countBonusData) {
					if (chanceQ.Length > countBonusData) {
						int diffChange = chanceQ.Length - countBonusData;
						float[] arrayF = new float[countBonusData];
						for (int i = 0; i < countBonusData; i++) {
							arrayF [i] = chanceQ [i];
						}
						chanceQ = arrayF;
					} else {
						int diffChange = countBonusData - chanceQ.Length;
						float[] arrayF = new float[countBonusData];
						for (int i = 0; i < countBonusData; i++) {
							if (i < chanceQ.Length)
								arrayF [i] = chanceQ [i];
							else
								arrayF [i] = 0.0f;
						}
						chanceQ = arrayF;
					}
				}
				
				float tQ = 0f;
				for (int i = 0; i < countBonusData; i++) {
					tQ = tQ + chanceQ [i];
				}
			
				// Float Random.Range can return tQ itself; in that case, or when all weights are
				// zero, no running sum exceeds rCheck, indexCheck stays 0 and one member is drawn.
				// With weights {60, 30, 10} and rCheck 75, the walk stops at index 1 and two
				// members are drawn.
				float rCheck = Random.Range (0, tQ);

				float tCheck = 0f;
				int indexCheck = 0;
				for (int i = 0; i < countBonusData; i++) {
					tCheck = tCheck + chanceQ [i];
					if (rCheck < tCheck) {
						indexCheck = i;
                        i = countBonusData;
					}
				}
                
				List<Bonus> listBonus = new List<Bonus> ();
				// Draws indexCheck + 1 distinct members at random and converts each one
				// recursively, so nested groups expand too.
				for (int i = 0; i <= indexCheck; i++) {
					int index = Random.Range (0, listBonusData.Count);
					BonusData bonusDataSelect = listBonusData [index];
					listBonusData.RemoveAt (index);
					
					List<Bonus> listSelect = BonusData.convertBonusDataToBonus (bonusDataSelect);
					foreach (Bonus bonus in listSelect) {
						listBonus.Add (bonus);
					}
				}
				
				return listBonus;
			}
			break;
		}
		return new List<Bonus> ();
	}
}
