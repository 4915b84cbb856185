using System;

/// <summary>
/// Class untuk Bonus Currency<br>
/// <br>- CURRENCY_TYPE<br>- Nilai attribut yang didapat<br>
/// </summary>
[Serializable]
public class BonusCurrency : Bonus
{
    //! VARIABEL
    public CurrencyData.CURRENCY_TYPE curType;
    public int value;

    /// <summary>
    /// Grants value units of curType; the amount is not checked, so isValid is always true.
    /// </summary>
    public BonusCurrency(CurrencyData.CURRENCY_TYPE curType, int value)
    {
        this.curType = curType;
        this.value = value;
        this.bonusType = BONUS_TYPE.CURRENCY;
    }

    //False jika data tidak valid, berguna untuk testing
    public override bool isValid()
    {
        //Tidak ada validasi jumlah currency
        return true;
    }

    //Utility

    public override string ToString()
    {
        // Prints the form "CURRENCY: <type>: <value>" for logging.
        return BONUS_TYPE.CURRENCY + ": " + curType + ": " + value;
    }
}
