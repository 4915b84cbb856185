using UnityEngine;

public class CurrencyData
{
    /// <summary>
    /// The values match the positions of the DATA entries, so DATA[(int)type] returns the entry for
    /// that type.
    /// </summary>
    public enum CURRENCY_TYPE
    {
        GOLD = 0,
        XEN = 1
    }

    /// <summary>
    /// The array order must follow CURRENCY_TYPE.
    /// </summary>
    public static readonly CurrencyData[] DATA = new CurrencyData[] {
        new CurrencyData(
            CURRENCY_TYPE.GOLD,
            "Gold",
            "Prefabs/Item/Coin"
        ),
        new CurrencyData(
            CURRENCY_TYPE.XEN,
            "Xen",
            "Prefabs/Item/Xen"
        )
    };

    public CURRENCY_TYPE type;
    /// <summary>
    /// sSpritePrefab is the Resources path of the currency icon.
    /// </summary>
    public string name, sSpritePrefab;

    public CurrencyData(CURRENCY_TYPE type, string name, string sSpritePrefab)
    {
        this.type = type;
        this.name = name;
        this.sSpritePrefab = sSpritePrefab;
    }
}
