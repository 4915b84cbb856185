using System;

/// <summary>
/// Base for all reward types; each subclass sets bonusType in its constructor, so the value tells
/// which subclass it is.
/// </summary>
[Serializable]
public abstract class Bonus
{
    //! ENUM
    public enum BONUS_TYPE
    {
        CURRENCY = 0,
        ITEM = 1,
        CHARACTER = 2
    }

    //! VARIABEL
    //Jenis Hadiah
    public BONUS_TYPE bonusType;

    //False jika data tidak valid, berguna untuk testing
    public abstract bool isValid();
}
