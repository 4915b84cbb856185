using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static item catalogue plus the per-item record. DATA is built once, when the class is first
/// used. Every entry is keyed by its ITEM_TYPE value cast to int, and the same number is passed as
/// the entry's key and used in its description key.
/// </summary>
public class ItemData
{
    /// <summary>
    /// The numeric values 0 to 6 of these members are the keys of ITEM_CATEGORY_SPREFAB and are
    /// stored in ItemData.type. Reordering or inserting members changes which prefab and category
    /// every item resolves to.
    /// </summary>
    public enum ITEM_CATEGORY
    {
        FOOD,
        VITAMIN,
        HYGIENE,
        POTION,
        SPECIAL,
        BACKGROUND,
        ORB
    }

    /// <summary>
    /// Members take implicit values in declaration order, from FOOD_CANDY = 0 up to
    /// SCENE_COMING_SOON = 31. These numbers are the DATA keys and are baked into description keys
    /// such as "Item.12.Description". New members belong at the end; inserting one earlier
    /// renumbers everything after it, along with every stored or localized reference to those
    /// numbers.
    /// </summary>
    public enum ITEM_TYPE
    {
        //FOOD
        FOOD_CANDY,
        FOOD_BLUEBERRY,
        FOOD_LOLLIPOP,
        FOOD_ICE_CREAM_CONE,
        FOOD_RED_VELVET,

        //VITAMIN
        VITAMIN_BANDAGE,
        VITAMIN_CAPSULE,
        VITAMIN_HERB,
        VITAMIN_HONEY,
        VITAMIN_INJECTION_S,

        //HYGIENE
        HYGIENE_DUSTER,
        HYGIENE_LIFEGEL,
        HYGIENE_ANTISEPTIK,
        HYGIENE_PERFUME,
        HYGIENE_EL_AZUL_LIQUID,

        //POTION
        POTION_GP_XS, //Green Potion XS
        POTION_GP_S, //Green Potion S
        POTION_GP_M, //Green Potion M
        POTION_GP_L, //Green Potion L
        POTION_GP_XL, //Green Potion XL


        //SPECIAL

        SPECIAL_SLOTPLUS_A, //Special - Slot +1 A
        /// <summary>
        /// Slot items A to E are 20 to 24. From B on, each one requires one of the previous slot in
        /// keyItemRequirement, so they form the chain A, B, C, D, E.
        /// </summary>
        SPECIAL_SLOTPLUS_B,
        SPECIAL_SLOTPLUS_C,
        SPECIAL_SLOTPLUS_D,
        SPECIAL_SLOTPLUS_E,

        //BACKGROUND
        SCENE_FOREST,
        SCENE_BACKYARD,
        /// <summary>
        /// Declared among the backgrounds, so its value is 27, but its DATA entry puts it in the
        /// SPECIAL category. Category comes from DATA, never from position in this enum.
        /// </summary>
        SPECIAL_INSURANCE_TICKET,
        //ORB
        ORB_ELF_COMMON,
        /// <summary>
        /// Orbs 28 to 30 have no price in either currency, resold false and maxStorage 999.
        /// </summary>
        ORB_FAIRY_COMMON,
        ORB_ORC_COMMON,
        /// <summary>
        /// Last member, value 31. Its DATA entry is a BACKGROUND with display name "-" and no
        /// price.
        /// </summary>
        SCENE_COMING_SOON
    }

    /// <summary>
    /// Keyed by literal ITEM_CATEGORY values, 0 for FOOD up to 6 for ORB, not by the enum itself.
    /// This table must therefore be kept in step with ITEM_CATEGORY by hand. Keys 4 and 5, SPECIAL
    /// and BACKGROUND, share one prefab path. The field is not readonly, so it can be reassigned.
    /// </summary>
    public static Dictionary<int, string> ITEM_CATEGORY_SPREFAB = new Dictionary<int, string>()
    {
        {0, "Prefabs/Item/Attribut Hungry"},
        {1, "Prefabs/Item/Attribut Health"},
        {2, "Prefabs/Item/Attribut Hygiene"},
        {3, "Prefabs/Item/Green Potion"},
        {4, "Prefabs/Item/EXP Slime Icon"},
        {5, "Prefabs/Item/EXP Slime Icon"},
        {6, "Prefabs/Item/Orb"}
    };

    /// <summary>
    /// Built by collection-initializer Add calls in the static initializer. A repeated key throws
    /// and leaves the whole ItemData type unusable, so each ITEM_TYPE may appear only once. Lookup
    /// is by (int)ITEM_TYPE, so entry order here does not affect lookup; SCENE_COMING_SOON, for
    /// instance, precedes SPECIAL_INSURANCE_TICKET. readonly only stops reassignment of the field;
    /// entries can still be added or replaced at run time. The integer literals for the five regen
    /// arguments compile only because each constant fits in sbyte, -128 to 127.
    /// </summary>
    public static readonly Dictionary<int, ItemData> DATA = new Dictionary<int, ItemData>()
    {
        {
            (int)ITEM_TYPE.FOOD_CANDY,
            new ItemData
            (
                (int)ITEM_TYPE.FOOD_CANDY,
                "FOOD_CANDY",
                "Candy",
                (int)ITEM_CATEGORY.FOOD,
                "Item."+((int)ITEM_TYPE.FOOD_CANDY)+".Description", //Item.0.Description
                null, //descriptionAttr (Add amount in localization business)
                2, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Candy", //sSpritePrefab
                0, //regenAttributHappy
                1, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.FOOD_BLUEBERRY,
            new ItemData
            (
                (int)ITEM_TYPE.FOOD_BLUEBERRY,
                "FOOD_BLUEBERRY",
                "Blueberry",
                (int)ITEM_CATEGORY.FOOD,
                "Item."+((int)ITEM_TYPE.FOOD_BLUEBERRY)+".Description", //Item.1.Description
                null, //descriptionAttr (Add amount in localization business)
                6, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Blue Berry", //sSpritePrefab
                0, //regenAttributHappy
                2, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.FOOD_LOLLIPOP,
            new ItemData
            (
                (int)ITEM_TYPE.FOOD_LOLLIPOP,
                "FOOD_LOLLIPOP",
                "Lollipop",
                (int)ITEM_CATEGORY.FOOD,
                "Item."+((int)ITEM_TYPE.FOOD_LOLLIPOP)+".Description", //Item.2.Description
                null, //descriptionAttr (Add amount in localization business)
                10, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Lolipop", //sSpritePrefab
                1, //regenAttributHappy
                3, //regenAttributHungry
                -1, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.FOOD_ICE_CREAM_CONE,
            new ItemData
            (
                (int)ITEM_TYPE.FOOD_ICE_CREAM_CONE,
                "FOOD_ICE_CREAM_CONE",
                "Ice Cream Cone",
                (int)ITEM_CATEGORY.FOOD,
                "Item."+((int)ITEM_TYPE.FOOD_ICE_CREAM_CONE)+".Description", //Item.3.Description
                null, //descriptionAttr (Add amount in localization business)
                13, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Ice Cream", //sSpritePrefab
                2, //regenAttributHappy
                3, //regenAttributHungry
                -1, //regenAttributHealth
                -1, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.FOOD_RED_VELVET,
            new ItemData
            (
                (int)ITEM_TYPE.FOOD_RED_VELVET,
                "FOOD_RED_VELVET",
                "Red Velvet",
                (int)ITEM_CATEGORY.FOOD,
                "Item."+((int)ITEM_TYPE.FOOD_RED_VELVET)+".Description", //Item.4.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                2, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Red Velvet", //sSpritePrefab
                2, //regenAttributHappy
                4, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                1 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.VITAMIN_BANDAGE,
            new ItemData
            (
                (int)ITEM_TYPE.VITAMIN_BANDAGE,
                "VITAMIN_BANDAGE",
                "Bandage",
                (int)ITEM_CATEGORY.VITAMIN,
                "Item."+((int)ITEM_TYPE.VITAMIN_BANDAGE)+".Description", //Item.5.Description
                null, //descriptionAttr (Add amount in localization business)
                2, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Bandage", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                1, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.VITAMIN_CAPSULE,
            new ItemData
            (
                (int)ITEM_TYPE.VITAMIN_CAPSULE,
                "VITAMIN_CAPSULE",
                "Capsule",
                (int)ITEM_CATEGORY.VITAMIN,
                "Item."+((int)ITEM_TYPE.VITAMIN_CAPSULE)+".Description", //Item.6.Description
                null, //descriptionAttr (Add amount in localization business)
                6, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Capsule", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                2, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.VITAMIN_HERB,
            new ItemData
            (
                (int)ITEM_TYPE.VITAMIN_HERB,
                "VITAMIN_HERB",
                "Herb",
                (int)ITEM_CATEGORY.VITAMIN,
                "Item."+((int)ITEM_TYPE.VITAMIN_HERB)+".Description", //Item.7.Description
                null, //descriptionAttr (Add amount in localization business)
                10, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Herb", //sSpritePrefab
                1, //regenAttributHappy
                0, //regenAttributHungry
                3, //regenAttributHealth
                -1, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.VITAMIN_HONEY,
            new ItemData
            (
                (int)ITEM_TYPE.VITAMIN_HONEY,
                "VITAMIN_HONEY",
                "Honey",
                (int)ITEM_CATEGORY.VITAMIN,
                "Item."+((int)ITEM_TYPE.VITAMIN_HONEY)+".Description", //Item.8.Description
                null, //descriptionAttr (Add amount in localization business)
                13, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Honey", //sSpritePrefab
                2, //regenAttributHappy
                -1, //regenAttributHungry
                3, //regenAttributHealth
                -1, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.VITAMIN_INJECTION_S,
            new ItemData
            (
                (int)ITEM_TYPE.VITAMIN_INJECTION_S,
                "VITAMIN_INJECTION_S",
                "Injection S",
                (int)ITEM_CATEGORY.VITAMIN,
                "Item."+((int)ITEM_TYPE.VITAMIN_INJECTION_S)+".Description", //Item.9.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                2, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Injection", //sSpritePrefab
                2, //regenAttributHappy
                0, //regenAttributHungry
                4, //regenAttributHealth
                0, //regenAttributHygiene
                1 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.HYGIENE_DUSTER,
            new ItemData
            (
                (int)ITEM_TYPE.HYGIENE_DUSTER,
                "HYGIENE_DUSTER",
                "Duster",
                (int)ITEM_CATEGORY.HYGIENE,
                "Item."+((int)ITEM_TYPE.HYGIENE_DUSTER)+".Description", //Item.10.Description
                null, //descriptionAttr (Add amount in localization business)
                2, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Duster", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                1, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.HYGIENE_LIFEGEL,
            new ItemData
            (
                (int)ITEM_TYPE.HYGIENE_LIFEGEL,
                "HYGIENE_LIFEGEL",
                "Lifegel",
                (int)ITEM_CATEGORY.HYGIENE,
                "Item."+((int)ITEM_TYPE.HYGIENE_LIFEGEL)+".Description", //Item.11.Description
                null, //descriptionAttr (Add amount in localization business)
                6, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Lifegel", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                2, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.HYGIENE_ANTISEPTIK,
            new ItemData
            (
                (int)ITEM_TYPE.HYGIENE_ANTISEPTIK,
                "HYGIENE_ANTISEPTIK",
                "Antiseptik",
                (int)ITEM_CATEGORY.HYGIENE,
                "Item."+((int)ITEM_TYPE.HYGIENE_ANTISEPTIK)+".Description", //Item.12.Description
                null, //descriptionAttr (Add amount in localization business)
                10, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Antiseptic", //sSpritePrefab
                1, //regenAttributHappy
                -1, //regenAttributHungry
                0, //regenAttributHealth
                3, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.HYGIENE_PERFUME,
            new ItemData
            (
                (int)ITEM_TYPE.HYGIENE_PERFUME,
                "HYGIENE_PERFUME",
                "Perfume",
                (int)ITEM_CATEGORY.HYGIENE,
                "Item."+((int)ITEM_TYPE.HYGIENE_PERFUME)+".Description", //Item.13.Description
                null, //descriptionAttr (Add amount in localization business)
                13, //priceGold
                0, //priceXen
                true, //resold
				999, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Perfume", //sSpritePrefab
                2, //regenAttributHappy
                -1, //regenAttributHungry
                -1, //regenAttributHealth
                3, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.HYGIENE_EL_AZUL_LIQUID,
            new ItemData
            (
                (int)ITEM_TYPE.HYGIENE_EL_AZUL_LIQUID,
                "HYGIENE_EL_AZUL_LIQUID",
                "El Azul Liquid",
                (int)ITEM_CATEGORY.HYGIENE,
                "Item."+((int)ITEM_TYPE.HYGIENE_EL_AZUL_LIQUID)+".Description", //Item.14.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                2, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/El Azul Liquid", //sSpritePrefab
                2, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                4, //regenAttributHygiene
                1 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.POTION_GP_XS,
            new ItemData
            (
                (int)ITEM_TYPE.POTION_GP_XS,
                "POTION_GP_XS",
                "Green Pot XS",
                (int)ITEM_CATEGORY.POTION,
                "Item."+((int)ITEM_TYPE.POTION_GP_XS)+".Description", //Item.15.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                1, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Green Potion", //sSpritePrefab
                0, //regenAttributHappy
                2, //regenAttributHungry
                2, //regenAttributHealth
                2, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.POTION_GP_S,
            new ItemData
            (
                (int)ITEM_TYPE.POTION_GP_S,
                "POTION_GP_S",
                "Green Pot S",
                (int)ITEM_CATEGORY.POTION,
                "Item."+((int)ITEM_TYPE.POTION_GP_S)+".Description", //Item.16.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                2, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Green Potion S", //sSpritePrefab
                0, //regenAttributHappy
                3, //regenAttributHungry
                3, //regenAttributHealth
                3, //regenAttributHygiene
                1 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.POTION_GP_M,
            new ItemData
            (
                (int)ITEM_TYPE.POTION_GP_M,
                "POTION_GP_M",
                "Green Pot M",
                (int)ITEM_CATEGORY.POTION,
                "Item."+((int)ITEM_TYPE.POTION_GP_M)+".Description", //Item.17.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                3, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Green Potion M", //sSpritePrefab
                1, //regenAttributHappy
                4, //regenAttributHungry
                4, //regenAttributHealth
                4, //regenAttributHygiene
                1 //StaminaPoint
            )
        },
        { //could not obtain
            (int)ITEM_TYPE.POTION_GP_L,
            new ItemData
            (
                (int)ITEM_TYPE.POTION_GP_L,
                "POTION_GP_L",
                "Green Pot L",
                (int)ITEM_CATEGORY.POTION,
                "Item."+((int)ITEM_TYPE.POTION_GP_L)+".Description", //Item.18.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Green Potion", //sSpritePrefab
                2, //regenAttributHappy
                5, //regenAttributHungry
                5, //regenAttributHealth
                5, //regenAttributHygiene
                2 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.POTION_GP_XL,
            new ItemData
            (
                (int)ITEM_TYPE.POTION_GP_XL,
                "POTION_GP_XL",
                "Green Pot XL",
                (int)ITEM_CATEGORY.POTION,
                "Item."+((int)ITEM_TYPE.POTION_GP_XL)+".Description", //Item.19.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
				10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Green Potion", //sSpritePrefab
                3, //regenAttributHappy
                6, //regenAttributHungry
                6, //regenAttributHealth
                6, //regenAttributHygiene
                3 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.SPECIAL_SLOTPLUS_A,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_SLOTPLUS_A,
                "SPECIAL_SLOTPLUS_A",
                "Slot A",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_SLOTPLUS_A)+".Description", //Item.20.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Slot", new HStringBool("+1", false)}
                },
                0, //priceGold
                0, //priceXen
                false, //resold
				1, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Slime Slot A", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SPECIAL_SLOTPLUS_B,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_SLOTPLUS_B,
                "SPECIAL_SLOTPLUS_B",
                "Slot B",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_SLOTPLUS_B)+".Description", //Item.21.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Slot", new HStringBool("+1", false)}
                },
                5000, //priceGold
                0, //priceXen
                false, //resold
				1, //maxStorage (consumable)
                new Dictionary<int, int>()
                {
                    {(int)ITEM_TYPE.SPECIAL_SLOTPLUS_A, 1}
                },
                "Prefabs/Item/Slime Slot B", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SPECIAL_SLOTPLUS_C,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_SLOTPLUS_C,
                "SPECIAL_SLOTPLUS_C",
                "Slot C",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_SLOTPLUS_C)+".Description", //Item.22.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Slot", new HStringBool("+1", false)}
                },
                100000, //priceGold
                0, //priceXen
                false, //resold
				1, //maxStorage (consumable)
                new Dictionary<int, int>()
                {
                    {(int)ITEM_TYPE.SPECIAL_SLOTPLUS_B, 1}
                },
                "Prefabs/Item/Slime Slot C", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SPECIAL_SLOTPLUS_D,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_SLOTPLUS_D,
                "SPECIAL_SLOTPLUS_D",
                "Slot D",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_SLOTPLUS_D)+".Description", //Item.23.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Slot", new HStringBool("+1", false)}
                },
                0, //priceGold
                350, //priceXen
                false, //resold
				1, //maxStorage (consumable)
                new Dictionary<int, int>()
                {
                    {(int)ITEM_TYPE.SPECIAL_SLOTPLUS_C, 1}
                },
                "Prefabs/Item/Slime Slot D", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SPECIAL_SLOTPLUS_E,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_SLOTPLUS_E,
                "SPECIAL_SLOTPLUS_E",
                "Slot E",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_SLOTPLUS_E)+".Description", //Item.24.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Slot", new HStringBool("+1", false)}
                },
                0, //priceGold
                2000, //priceXen
                false, //resold
				1, //maxStorage (consumable)
                new Dictionary<int, int>()
                {
                    {(int)ITEM_TYPE.SPECIAL_SLOTPLUS_D, 1}
                },
                "Prefabs/Item/Slime Slot E", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.SCENE_FOREST,
            new ItemData
            (
                (int)ITEM_TYPE.SCENE_FOREST,
                "SCENE_FOREST",
                "Forest",
                (int)ITEM_CATEGORY.BACKGROUND,
                "Item."+((int)ITEM_TYPE.SCENE_FOREST)+".Description", //Item.25.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
                1, //maxStorage (permanent)
                null, //keyItemRequirement
                null, //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SCENE_BACKYARD,
            new ItemData
            (
                (int)ITEM_TYPE.SCENE_BACKYARD,
                "SCENE_BACKYARD",
                "Backyard",
                (int)ITEM_CATEGORY.BACKGROUND,
                "Item."+((int)ITEM_TYPE.SCENE_BACKYARD)+".Description", //Item.26.Description
                null, //descriptionAttr (Add amount in localization business)
                1000, //priceGold
                0, //priceXen
                false, //resold
                1, //maxStorage (permanent)
                null, //keyItemRequirement
                null, //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.SCENE_COMING_SOON,
            new ItemData
            (
                (int)ITEM_TYPE.SCENE_COMING_SOON,
                "SCENE_COMING_SOON",
                "-",
                (int)ITEM_CATEGORY.BACKGROUND,
                "Item."+((int)ITEM_TYPE.SCENE_COMING_SOON)+".Description", //Item.31.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
                1, //maxStorage (permanent)
                null, //keyItemRequirement
                null, //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.SPECIAL_INSURANCE_TICKET,
            new ItemData
            (
                (int)ITEM_TYPE.SPECIAL_INSURANCE_TICKET,
                "SPECIAL_INSURANCE_TICKET",
                "Insurance Ticket",
                (int)ITEM_CATEGORY.SPECIAL,
                "Item."+((int)ITEM_TYPE.SPECIAL_INSURANCE_TICKET)+".Description", //Item.27.Description
                new Dictionary<string, HStringBool>() //descriptionAttr (Add amount in localization business)
                {
                    {"Insurance", new HStringBool("On", false)}
                },
                0, //priceGold
                15, //priceXen
                false, //resold
                10, //maxStorage (consumable)
                null, //keyItemRequirement
                "Prefabs/Item/Insurance Ticket", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },

        {
            (int)ITEM_TYPE.ORB_ELF_COMMON,
            new ItemData
            (
                (int)ITEM_TYPE.ORB_ELF_COMMON,
                "ORB_ELF_COMMON",
                "Elf Orb",
                (int)ITEM_CATEGORY.ORB,
                "Item."+((int)ITEM_TYPE.ORB_ELF_COMMON)+".Description", //Item.28.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
                999, //maxStorage (consumable, but can be obtained only)
                null, //keyItemRequirement
				"Prefabs/Item/Orb - Elf", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.ORB_FAIRY_COMMON,
            new ItemData
            (
                (int)ITEM_TYPE.ORB_FAIRY_COMMON,
                "ORB_FAIRY_COMMON",
                "Fairy Orb",
                (int)ITEM_CATEGORY.ORB,
                "Item."+((int)ITEM_TYPE.ORB_FAIRY_COMMON)+".Description", //Item.29.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
                999, //maxStorage (consumable, but can be obtained only)
                null, //keyItemRequirement
                "Prefabs/Item/Orb - Fairy", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        },
        {
            (int)ITEM_TYPE.ORB_ORC_COMMON,
            new ItemData
            (
                (int)ITEM_TYPE.ORB_ORC_COMMON,
                "ORB_ORC_COMMON",
                "Orc Orb",
                (int)ITEM_CATEGORY.ORB,
                "Item."+((int)ITEM_TYPE.ORB_ORC_COMMON)+".Description", //Item.30.Description
                null, //descriptionAttr (Add amount in localization business)
                0, //priceGold
                0, //priceXen
                false, //resold
                999, //maxStorage (consumable, but can be obtained only)
                null, //keyItemRequirement
                "Prefabs/Item/Orb - Orc", //sSpritePrefab
                0, //regenAttributHappy
                0, //regenAttributHungry
                0, //regenAttributHealth
                0, //regenAttributHygiene
                0 //StaminaPoint
            )
        }
    };

    // Instance variable
    public int key; //Key of DATA is ITEM_TYPE

    //Data of item
    public string code;
    /// <summary>
    /// Display string, separate from descriptionKey; SCENE_COMING_SOON uses "-".
    /// </summary>
    public string name;
    /// <summary>
    /// Holds an ITEM_CATEGORY cast to int, 0 to 6, and can be used directly as a key of
    /// ITEM_CATEGORY_SPREFAB.
    /// </summary>
    public int type; //ITEM_CATEGORY
    /// <summary>
    /// DATA entries build it as "Item." + key + ".Description", so for key 20 it is
    /// "Item.20.Description".
    /// </summary>
    public string descriptionKey;

    //Extra data for formatting Item Description text (Food)
    public Dictionary<string, HStringBool> descriptionAttr;

    /// <summary>
    /// After construction, at most one of priceGold and priceXen is above zero. Both zero means the
    /// item has no price, as for POTION_GP_L, POTION_GP_XL, SPECIAL_SLOTPLUS_A, SCENE_FOREST and
    /// the orbs.
    /// </summary>
    public int priceGold;
    public int priceXen;

    /// <summary>
    /// In DATA, true only for the gold-priced FOOD, VITAMIN and HYGIENE entries.
    /// </summary>
    public bool resold;

    //Maximal storage, includes also in shop quantity
    public int maxStorage;

    //UPGRADE Item need Requirement
    //Key is Key of Required Item
    //Value is Quantity of Required Item
    public Dictionary<int, int> keyItemRequirement;

    /// <summary>
    /// Resource path. It is null for the three BACKGROUND entries, and the constructor keeps null
    /// as is, unlike keyItemRequirement.
    /// </summary>
    public string sSpritePrefab;

    //Food = Happy, Hungry, Health
    //Vitamin = Hungry, Health
    //Hygiene = Hungry, Hygiene
    public sbyte rAttHappy;
    /// <summary>
    /// All four attributes accept -128 to 127. The table uses -1 to 6, with negative values such as
    /// Lollipop's health of -1.
    /// </summary>
    public sbyte rAttHungry;
    public sbyte rAttHealth;
    public sbyte rAttHygiene;

    //Status EP
    public sbyte rEP;

	//Which genders can use this item
	public char[] gender = { 'M', 'F', 'H' };

    /// <summary>
    /// Normalizes while copying. It clears priceXen when both prices are set, clamps maxStorage to
    /// 1..999, replaces a null keyItemRequirement with an empty dictionary, and keeps the default
    /// gender array when gender is null. descriptionAttr and sSpritePrefab are stored as given,
    /// null included.
    /// </summary>
    public ItemData(int key, string code, string name, int type,
        string descriptionKey, Dictionary<string, HStringBool> descriptionAttr, int priceGold, int priceXen,
        bool resold, int maxStorage, Dictionary<int, int> keyItemRequirement, string sSpritePrefab,
        sbyte rAttHappy, sbyte rAttHungry, sbyte rAttHealth, sbyte rAttHygiene, sbyte rEP, char[] gender = null) {
        // Every DATA entry passes the same (int)ITEM_TYPE as its dictionary key; the constructor
        // does not compare the two.
        this.key = key;

        this.code = code;
        this.name = name;
        this.type = type;
        this.descriptionKey = descriptionKey;
        // Left null when passed null, which every entry does except the slot items and the
        // insurance ticket.
        this.descriptionAttr = descriptionAttr;

        this.priceGold = priceGold;
        this.priceXen = priceXen;

        this.resold = resold;

        //Skip price xen higher than 0 when gold price is non-0
        if (this.priceGold > 0 && this.priceXen > 0) {
            // No DATA entry sets both prices, so this never fires for the catalogue. An item given
            // priceGold 5000 and priceXen 350 would end up gold-only.
            this.priceXen = 0;
        }

        this.maxStorage = maxStorage;
        // Clamped into 1..999, so 1500 becomes 999 and 0 or -5 becomes 1. The clamp tests the
        // parameter but writes the field, so the plain assignment above must stay first.
        if (maxStorage > 999) {
            this.maxStorage = 999;
        } else if (maxStorage <= 0) {
            this.maxStorage = 1;
        }

        this.keyItemRequirement = keyItemRequirement;
        if(this.keyItemRequirement == null)
        {
            // An empty dictionary lets callers enumerate requirements without a null check; items
            // with no requirement have Count 0.
            this.keyItemRequirement = new Dictionary<int, int>();
        }

        this.sSpritePrefab = sSpritePrefab;

        this.rAttHappy = rAttHappy;
        this.rAttHungry = rAttHungry;
        this.rAttHealth = rAttHealth;
        this.rAttHygiene = rAttHygiene;
        this.rEP = rEP;

		// The field initializer gives each instance its own {'M','F','H'} array. It is replaced
		// only by a non-null argument, and no DATA entry passes one, so every catalogue item keeps
		// all three.
		if (gender != null) {
			this.gender = gender;
		}
    }
}
