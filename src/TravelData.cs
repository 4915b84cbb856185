using UnityEngine;

public class TravelData
{
    /// <summary>
    /// The values match the positions of DATA and TRAVEL_BONUS_LIST_DATA, and PlayerProgress keeps
    /// the value as activeTravel. NO_TRAVEL means the player is at home.
    /// </summary>
    public enum DURATION
    {
        NO_TRAVEL = 0,
        HOUR_1 = 1,
        HOUR_3 = 2,
        HOUR_8 = 3
    }

    /// <summary>
    /// The array order must follow DURATION.
    /// </summary>
    public static readonly TravelData[] DATA = new TravelData[] {
        new TravelData(DURATION.NO_TRAVEL, "-", 0),
        new TravelData(DURATION.HOUR_1, "1 Hour", 1*60*60),
        new TravelData(DURATION.HOUR_3, "3 Hours", 3*60*60),
        new TravelData(DURATION.HOUR_8, "8 Hours", 8*60*60)
    };

    /// <summary>
    /// Rewards of a finished trip, one row per DURATION, rolled with BonusData.getBonusGatcha.
    /// Longer trips give more. The item groups give one of their members.
    /// </summary>
    public static readonly BonusData[][] TRAVEL_BONUS_LIST_DATA = new BonusData[][] {
        //NO_TRAVEL
        new BonusData[0],
        //HOUR_1
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 10, 25),
            new BonusData(50f, CurrencyData.CURRENCY_TYPE.GOLD, 10, 25),
            new BonusData(50f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.FOOD_CANDY, 1, 2),
                    new BonusData(0f, ItemData.ITEM_TYPE.VITAMIN_BANDAGE, 1, 2),
                    new BonusData(0f, ItemData.ITEM_TYPE.HYGIENE_DUSTER, 1, 2),
                }
                , new float[] { 100 }),
            new BonusData(10f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON),
                }
                , new float[] { 100 }),
            new BonusData(1f, CurrencyData.CURRENCY_TYPE.XEN, 1, 2)
        },
        //HOUR_3
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 30, 60),
            new BonusData(50f, CurrencyData.CURRENCY_TYPE.GOLD, 30, 60),
            new BonusData(75f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.FOOD_BLUEBERRY, 2, 3),
                    new BonusData(0f, ItemData.ITEM_TYPE.VITAMIN_CAPSULE, 2, 3),
                    new BonusData(0f, ItemData.ITEM_TYPE.HYGIENE_LIFEGEL, 2, 3),
                }
                , new float[] { 100 }),
            new BonusData(25f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON),
                }
                , new float[] { 100 }),
            new BonusData(3f, CurrencyData.CURRENCY_TYPE.XEN, 1, 3)
        },
        //HOUR_8
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 80, 150),
            new BonusData(50f, CurrencyData.CURRENCY_TYPE.GOLD, 80, 150),
            new BonusData(100f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.FOOD_LOLLIPOP, 2, 3),
                    new BonusData(0f, ItemData.ITEM_TYPE.VITAMIN_HERB, 2, 3),
                    new BonusData(0f, ItemData.ITEM_TYPE.HYGIENE_ANTISEPTIK, 2, 3),
                }
                , new float[] { 100 }),
            new BonusData(50f, new BonusData[] {
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ELF_COMMON, 1, 2),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_FAIRY_COMMON, 1, 2),
                    new BonusData(0f, ItemData.ITEM_TYPE.ORB_ORC_COMMON, 1, 2),
                }
                , new float[] { 100 }),
            new BonusData(10f, CurrencyData.CURRENCY_TYPE.XEN, 2, 4)
        }
    };

    public DURATION id;
    public string name;
    /// <summary>
    /// Length of the trip in seconds.
    /// </summary>
    public int totalSeconds;

    public TravelData(DURATION id, string name, int totalSeconds)
    {
        this.id = id;
        this.name = name;
        this.totalSeconds = totalSeconds;
    }
}
