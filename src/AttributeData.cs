/*
 * Static catalogue of six attributes, each pairing an enum value with a display name, a short name
 * and a prefab path under Resources. Every entry sits at the array index equal to its enum value,
 * so a lookup can be written as DATA[(int)type].
 */
using UnityEngine;

//Enum untuk atribut
public class AttributeData
{
    public enum ATTRIBUTE_TYPE
    {
        GOLD = 0,
        HAPPY = 1,
        HYGIENIS = 2,
        HUNGRY = 3,
        HEALTH = 4,
        EVOLUTION_POINT = 5
    }
    /// <summary>
    /// Entries run in enum order, GOLD at 0 through EVOLUTION_POINT at 5. A new attribute must be
    /// appended at the index matching its value, or index lookups return the wrong entry.
    /// </summary>
    public static AttributeData[] DATA = new AttributeData[] {
        new AttributeData(
            ATTRIBUTE_TYPE.GOLD,
            "Gold",
            "Gold",
            "Prefabs/Item/Coin"
        ),        new AttributeData(
            ATTRIBUTE_TYPE.HAPPY,
            "Happy",
            "Happy",
            "Prefabs/Item/Attribut Happy"
        ),
        new AttributeData(
            ATTRIBUTE_TYPE.HYGIENIS,
            "Hygienis",
            "Hygienis",
            "Prefabs/Item/Attribut Hygiene"
        ),
        new AttributeData(
            ATTRIBUTE_TYPE.HUNGRY,
            "Hungry",
            "Hungry",
            "Prefabs/Item/Attribut Hungry"
        ),
        new AttributeData(
            ATTRIBUTE_TYPE.HEALTH,
            "Health",
            "Health",
            "Prefabs/Item/Attribut Health"
        ),
        new AttributeData(
            ATTRIBUTE_TYPE.EVOLUTION_POINT,
            "Evolution Point",
            "EP",
            "Prefabs/Item/EXP Slime Icon"
        )
    };

    public ATTRIBUTE_TYPE type;
    public string name, aName, sSpritePrefab;

    public AttributeData(ATTRIBUTE_TYPE type, string name, string aName, string sSpritePrefab)
    {
        this.type = type;
        this.name = name;
        this.aName = aName;
        this.sSpritePrefab = sSpritePrefab;
    }
}
