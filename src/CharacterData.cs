/*
 * Defines the static stats table for each character type and the record each entry uses. DATA is
 * built when the class is initialised, keyed by the int value of CHARACTER_TYPE, and each entry's
 * positional arguments fill the fields in the constructor's parameter order. The constructor
 * replaces a null description, null EP thresholds, an unknown gender and null release bonuses with
 * usable values. getMaxEP reads the last EP threshold, and releaseBonus holds BonusData templates
 * that BonusData.getBonusGatcha can roll.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterData {
	/// <summary>
	/// Each value's int form is both the DATA key and the key stored in its entry, so inserting or
	/// reordering values renumbers those keys; BonusData's character constructor casts the same
	/// way.
	/// </summary>
	public enum CHARACTER_TYPE {
		CT_0_ELF_H_COMMON,
		CT_0_FAIRY_H_COMMON,
		CT_0_ORC_H_COMMON,
		
		CT_1_ELF_H_COMMON,
		CT_1_FAIRY_H_COMMON,
		CT_1_ORC_H_COMMON,
		
		CT_2_ELF_H_COMMON,
		CT_2_FAIRY_H_COMMON,
		CT_2_ORC_H_COMMON
	}
	
	/// <summary>
	/// Fallback sprite path used as the initial value of sSpritePrefab, which the constructor then
	/// overwrites with its argument.
	/// </summary>
	public static string sSpritePrefabUnknownCharacter = "Prefabs/Character/Static/Unknown Slime";
	
	/// <summary>
	/// Each key is passed again as the first constructor argument, so entry.key matches its
	/// dictionary key. The null after maxEP makes the constructor derive five even EP thresholds:
	/// 1000 gives 200, 400, 600, 800, 1000; 2500 gives 500 up to 2500; and 10000 gives 2000 up to
	/// 10000. Products such as 90*60 are constant int expressions, which C# converts to the short
	/// parameters only when they fit, so a value above 32767 fails to compile.
	/// </summary>
	public static readonly Dictionary<int, CharacterData> DATA = new Dictionary<int, CharacterData> () {
		// Level 0
		{
			(int)CHARACTER_TYPE.CT_0_ELF_H_COMMON, 
			new CharacterData (
				(int)CHARACTER_TYPE.CT_0_ELF_H_COMMON, 
				"0-Elf-H-Common",
				"Fle",
				0, 100, 100, 100, 100, 1000, null, 75, 75, 75, 75, 0, 
				'H',
				"Prefabs/Character/0-Elf-H-C", 
				"Prefabs/Character/Display/0-Elf-H-C", 
				"Prefabs/Character/Static/0-Elf-H-C",
				5, 15, 2, 2, -1,-1,-1,-1,-1,1,
				90*60,60*60,60*60,60*60,3150,120*60,90*60,90*60,90*60,60*60,-1,
				0,
				false,
				"Character.0.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 10, 25)
				}
			)
		},
		{
			(int)CHARACTER_TYPE.CT_0_FAIRY_H_COMMON, 
			new CharacterData (
				(int)CHARACTER_TYPE.CT_0_FAIRY_H_COMMON, 
				"0-Fairy-H-Common",
				"Picko",
				0, 100, 100, 100, 100, 1000, null, 75, 75, 75, 75, 0, 
				'H',
				"Prefabs/Character/0-Fairy-H-C",
				"Prefabs/Character/Display/0-Fairy-H-C",
				"Prefabs/Character/Static/0-Fairy-H-C", 
				5, 15, 2, 2, -1,-1,-1,-1,-1,1,
				90*60,60*60,60*60,60*60,3150,120*60,90*60,90*60,90*60,60*60,-1,
				0,
				false,
				"Character.1.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 10, 25)
				}
			)
		},		
		{
			(int)CHARACTER_TYPE.CT_0_ORC_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_0_ORC_H_COMMON,
				"0-Orc-H-Common",
                "Kipo",
				0, 100, 100, 100, 100, 1000, null, 75, 75, 75, 75, 0, 
				'H',
				"Prefabs/Character/0-Orc-H-C", 
				"Prefabs/Character/Display/0-Orc-H-C", 
				"Prefabs/Character/Static/0-Orc-H-C", 
				5, 15, 2, 2, -1,-1,-1,-1,-1,1,
				90*60,60*60,60*60,60*60,3150,120*60,90*60,90*60,90*60,60*60,-1,
				0,
				false,
				"Character.2.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 10, 25)
				}
			)
		},
		
		// Level 1
		{
			(int)CHARACTER_TYPE.CT_1_ELF_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_1_ELF_H_COMMON,
				"1-Elf-H-Common",
                "Fle",
				1, 100, 125, 125, 125, 2500, null, 80, 80, 80, 80, 0,
				'H',
				"Prefabs/Character/1-Elf-H-C", 
				"Prefabs/Character/Display/1-Elf-H-C", 
				"Prefabs/Character/Static/1-Elf-H-C", 
				5, 15, 4, 4, -1,-1,-1,-1,-1,1,
				100*60,70*60,70*60,70*60,50*60,130*60,100*60,100*60,100*60,3450,1,
				5*60,
				false,
				"Character.0.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 2, 2),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (1.0f, CurrencyData.CURRENCY_TYPE.XEN, 2, 5)
				}
			)
		},
		{
			(int)CHARACTER_TYPE.CT_1_FAIRY_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_1_FAIRY_H_COMMON,
				"1-Fairy-H-Common",
                "Picko",
				1, 100, 125, 125, 125, 2500, null, 80, 80, 80, 80, 0,
				'H',
				"Prefabs/Character/1-Fairy-H-C", 
				"Prefabs/Character/Display/1-Fairy-H-C", 
				"Prefabs/Character/Static/1-Fairy-H-C", 
				5, 15, 4, 4, -1,-1,-1,-1,-1,1,
				100*60,70*60,70*60,70*60,50*60,130*60,100*60,100*60,100*60,3450,1,
				5*60,
				false,
				"Character.1.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 2, 2),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (1.0f, CurrencyData.CURRENCY_TYPE.XEN, 2, 5)
				}
			)
		},		
		{
			(int)CHARACTER_TYPE.CT_1_ORC_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_1_ORC_H_COMMON,
				"1-Orc-H-Common",
                "Kipo",
				1, 100, 125, 125, 125, 2500, null, 80, 80, 80, 80, 0,
				'H',
				"Prefabs/Character/1-Orc-H-C", 
				"Prefabs/Character/Display/1-Orc-H-C", 
				"Prefabs/Character/Static/1-Orc-H-C", 
				5, 15, 4, 4, -1,-1,-1,-1,-1,1,
				100*60,70*60,70*60,70*60,50*60,130*60,100*60,100*60,100*60,3450,1,
				5*60,
				false,
				"Character.2.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 2, 2),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
					new BonusData (1.0f, CurrencyData.CURRENCY_TYPE.XEN, 2, 5)
				}
			)
		},
		
		// Level 2
		{
			(int)CHARACTER_TYPE.CT_2_ELF_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_2_ELF_H_COMMON,
				"2-Elf-H-Common",
                "Fle",
				2, 100, 150, 150, 150, 10000, null, 85, 100, 100, 100, 0,
				'H',
				"Prefabs/Character/2-Elf-H-C", 
				"Prefabs/Character/Display/2-Elf-H-C", 
				"Prefabs/Character/Static/2-Elf-H-C", 
				5, 15, 5, 5, -1,-1,-1,-1,-1,1,
				110*60,80*60,80*60,80*60,2850,140*60,110*60,110*60,110*60,55*60,2,
				20*60,
				false,
				"Character.0.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 3, 3),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 2, 2),
					new BonusData (25.0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (5.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (3.0f, CurrencyData.CURRENCY_TYPE.XEN, 4, 7)
				}
			)
		},
		{
			(int)CHARACTER_TYPE.CT_2_FAIRY_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_2_FAIRY_H_COMMON,
				"2-Fairy-H-Common",
                "Picko",
				2, 100, 150, 150, 150, 10000, null, 85, 100, 100, 100, 0,
				'H',
				"Prefabs/Character/2-Fairy-H-C", 
				"Prefabs/Character/Display/2-Fairy-H-C", 
				"Prefabs/Character/Static/2-Fairy-H-C", 
				5, 15, 5, 5, -1,-1,-1,-1,-1,1,
				110*60,80*60,80*60,80*60,2850,140*60,110*60,110*60,110*60,55*60,2,
				20*60,
				false,
				"Character.1.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 3, 3),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 2, 2),
					new BonusData (25.0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (5.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (3.0f, CurrencyData.CURRENCY_TYPE.XEN, 4, 7)
				}
			)
		},		
		{
			(int)CHARACTER_TYPE.CT_2_ORC_H_COMMON, 
			new CharacterData (
                (int)CHARACTER_TYPE.CT_2_ORC_H_COMMON,
				"2-Orc-H-Common",
				"Kipo",
				2, 100, 150, 150, 150, 10000, null, 85, 100, 100, 100, 0,
				'H',
				"Prefabs/Character/2-Orc-H-C", 
				"Prefabs/Character/Display/2-Orc-H-C", 
				"Prefabs/Character/Static/2-Orc-H-C", 
				5, 15, 5, 5, -1,-1,-1,-1,-1,1,
				110*60,80*60,80*60,80*60,2850,140*60,110*60,110*60,110*60,55*60,2,
				20*60,
				false,
				"Character.2.Description",
				new BonusData[] {
					new BonusData (100.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 3, 3),
					new BonusData (50.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 2, 2),
					new BonusData (25.0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 2, 2),
					new BonusData (100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (50.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (25.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (5.0f, CurrencyData.CURRENCY_TYPE.GOLD, 50, 100),
					new BonusData (3.0f, CurrencyData.CURRENCY_TYPE.XEN, 4, 7)
				}
			)
		},
	};
	
	/// <summary>
	/// Equals the int value of a CHARACTER_TYPE for every DATA entry.
	/// </summary>
	public int key;
	
	public string code;
	public string name;
	public string description;
	
	public int level;
	/// <summary>
	/// The constructor assigns every instance field, so initial values like these are overwritten
	/// for each constructed entry.
	/// </summary>
	public int maxAttributeHappy = 100;
	public int maxAttributeHungry = 100;
	public int maxAttributeHygiene = 100;
	public int maxAttributeHealth = 100;
	/// <summary>
	/// Read only while deriving EPGap; getMaxEP reports the last EPGap element instead, which can
	/// differ from this when a caller supplies its own gaps.
	/// </summary>
	private int maxEP = 1000;
	/// <summary>
	/// When derived by the constructor, holds five ascending thresholds, one per fifth of maxEP,
	/// ending at maxEP.
	/// </summary>
	public int[] EPGap;
	public int defaultAttributeHappy = 75;
	public int defaultAttributeHungry = 75;
	public int defaultAttributeHygiene = 75;
	public int defaultAttributeHealth = 75;
	public int defaultEP = 0;
	/// <summary>
	/// Only 'M', 'F' or 'H' survive the constructor.
	/// </summary>
	public char gender = 'H';
	private const sbyte EPStep = 5;
	
	public string sPrefab = "Prefabs/Character/0-Elf-H";
	public string sPrefabDisplay = "Prefabs/Character/Display/0-Elf-H";
	public string sSpritePrefab = sSpritePrefabUnknownCharacter;
	
	/// <summary>
	/// Fields typed short hold at most 32767 and sbyte fields at most 127, limits that the table's
	/// values have to respect.
	/// </summary>
	public short dGoldPerTouch = 10;
	public short dEPPerTouch = 60;

	public sbyte rGoldPerTouch = 1;
	public sbyte rEPPerTouch = 1;
	
	/// <summary>
	/// Every DATA entry passes -1 for the first five of these and 1 for pointDEPSimulation,
	/// matching these defaults.
	/// </summary>
	public sbyte pointDGoldSimulation = -1;
	public sbyte pointDHappySimulation = -1;
	public sbyte pointDHungrySimulation = -1;
	public sbyte pointDhygieneSimulation = -1;
	public sbyte pointDHealthSimulation = -1;
	public sbyte pointDEPSimulation = 1;
	
	/// <summary>
	/// Filled from the first five duration products in each table row; at level 0, dHappySimulation
	/// is 90*60 = 5400 and dEPSimulation is 3150.
	/// </summary>
	public short dHappySimulation = 300;
	public short dHungrySimulation = 60;
	public short dHygieneSimulation = 60;
	public short dHealthSimulation = 60;
	public short dEPSimulation = 600;
	
	/// <summary>
	/// Filled from the next five products; at level 2, d2HappySimulation is 140*60 = 8400.
	/// </summary>
	public short d2HappySimulation = 600;
	public short d2HungrySimulation = 180;
	public short d2HygieneSimulation = 180;
	public short d2HealthSimulation = 180;
	public short d2EPSimulation = 900;

	/// <summary>
	/// The table passes -1 at level 0, 1 at level 1 and 2 at level 2.
	/// </summary>
	public sbyte warningDie = -1;

	/// <summary>
	/// The table passes 0, 5*60 = 300 and 20*60 = 1200 for levels 0, 1 and 2.
	/// </summary>
	public short dDie;
	
	/// <summary>
	/// Never null after construction, so it can be iterated without a check.
	/// </summary>
	public BonusData[] releaseBonus;
	public bool isInsured;
	
	/// <summary>
	/// Takes every field positionally; DATA relies on this exact parameter order, so inserting a
	/// parameter shifts every table value after it.
	/// </summary>
	public CharacterData (
	    int key, 
		string code, 
		string name, 
		int level,
		int maxHappy, int maxHungry, int maxHygiene, int maxHealth, int maxEP, int[] EPGap,
		int defaultHappy, int defaultHungry, int defaultHygiene, int defaultHealth, int defaultEP, 
		char gender,
		string sPrefab, string sPrefabDisplay, string sSpritePrefab, 
		short dGoldPerTouch, short dEPPerTouch, sbyte rGoldPerTouch, sbyte rEPPerTouch,
		sbyte pointDGoldSimulation, sbyte pointDHappySimulation, sbyte pointDHungrySimulation, sbyte pointDhygieneSimulation, sbyte pointDHealthSimulation, sbyte pointDEPSimulation,
		short dHappySimulation, short dHungrySimulation, short dHygieneSimulation, short dHealthSimulation, short dEPSimulation,
		short d2HappySimulation, short d2HungrySimulation, short d2HygieneSimulation, short d2HealthSimulation, short d2EPSimulation,
		sbyte warningDie, short dDie, bool isInsured, string description, BonusData[] releaseBonus
	) {
		this.key = key;
		
		this.code = code;
		this.name = name;
		this.description = description;
		// A null description becomes string.Empty.
		if (this.description == null) {
			this.description = string.Empty;
		}
		
		this.level = level;
		
		this.maxAttributeHappy = maxHappy;
		this.maxAttributeHealth = maxHealth;
		this.maxAttributeHungry = maxHungry;
		this.maxAttributeHygiene = maxHygiene;
		// Has to be set before the EPGap block below, which divides it.
		this.maxEP = maxEP;
		this.EPGap = EPGap;
		// Without supplied gaps, builds five thresholds by integer division and then forces the
		// last one to maxEP so the remainder is not lost. For example, 1003 gives a gap of 200 and
		// {200, 400, 600, 800, 1003}, and a maxEP under 5 gives a gap of 0, leaving the first four
		// thresholds at 0.
		if (this.EPGap == null) {
			this.EPGap = new int[5];
			int gap = this.maxEP / 5;
			for (int i = 0; i < 5; i++) {
				this.EPGap [i] = (i + 1) * gap;
			}
			this.EPGap [4] = this.maxEP;
		}
		
		this.defaultAttributeHappy = defaultHappy;
		this.defaultAttributeHealth = defaultHealth;
		this.defaultAttributeHungry = defaultHungry;
		this.defaultAttributeHygiene = defaultHygiene;
		this.defaultEP = defaultEP;
		
		// Any gender other than 'M' or 'F', such as 'x', is stored as 'H'.
		if (!gender.Equals ('M') && !gender.Equals ('F')) {
			gender = 'H';
		}
		this.gender = gender;
		
		this.sPrefab = sPrefab;
		this.sPrefabDisplay = sPrefabDisplay;
		this.sSpritePrefab = sSpritePrefab;
		
		this.dGoldPerTouch = dGoldPerTouch;
		this.dEPPerTouch = dEPPerTouch;
		
		this.rGoldPerTouch = rGoldPerTouch;
		this.rEPPerTouch = rEPPerTouch;
		
		this.pointDGoldSimulation = pointDGoldSimulation;
		
		this.pointDHappySimulation = pointDHappySimulation;
		this.pointDHungrySimulation = pointDHungrySimulation;
		this.pointDhygieneSimulation = pointDhygieneSimulation;
		this.pointDHealthSimulation = pointDHealthSimulation;
		this.pointDEPSimulation = pointDEPSimulation;
		
		this.dHappySimulation = dHappySimulation;
		this.dHungrySimulation = dHungrySimulation;
		this.dHygieneSimulation = dHygieneSimulation;
		this.dHealthSimulation = dHealthSimulation;
		this.dEPSimulation = dEPSimulation;
		
		this.d2HappySimulation = d2HappySimulation;
		this.d2HungrySimulation = d2HungrySimulation;
		this.d2HygieneSimulation = d2HygieneSimulation;
		this.d2HealthSimulation = d2HealthSimulation;
		this.d2EPSimulation = d2EPSimulation;
		
		this.warningDie = warningDie;
		this.dDie = dDie;
		this.isInsured = isInsured;
		this.releaseBonus = releaseBonus;
		// A null list becomes an empty array, so getBonusGatcha on it returns an empty list.
		if (releaseBonus == null) {
			this.releaseBonus = new BonusData[0];
		}
	}
	
	/// <summary>
	/// Reads the last threshold rather than maxEP; for derived gaps the two are equal. An empty
	/// supplied EPGap would make this index out of range.
	/// </summary>
	public int getMaxEP () {
		return this.EPGap [this.EPGap.Length - 1];
	}
}
