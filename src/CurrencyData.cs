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
        new CurrencyData("Prefabs/Item/Coin"),
        new CurrencyData("Prefabs/Item/Xen")
    };

    /// <summary>
    /// The Resources path of the currency icon.
    /// </summary>
    public string sSpritePrefab;

    public CurrencyData(string sSpritePrefab)
    {
        this.sSpritePrefab = sSpritePrefab;
    }
}
