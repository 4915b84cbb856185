using System;

/// <summary>
/// Class untuk Bonus Attribut pet<br>
/// <br>- characterKey<br>- Nilai attribut yang didapat<br>
/// </summary>
[Serializable]
public class BonusCharacter : Bonus
{
    //! VARIABEL
    public int characterKey, bonusEP;

    /// <summary>
    /// Gives evolution points to the character with this key.
    /// </summary>
    public BonusCharacter(int characterKey, int bonusEP)
    {
        this.characterKey = characterKey;
        this.bonusEP = bonusEP;
        bonusType = BONUS_TYPE.CHARACTER;
    }

    //False jika data tidak valid, berguna untuk testing
    public override bool isValid()
    {
        if (CharacterData.DATA.ContainsKey(characterKey))
        {
            return true;
        }
        return false;
    }

    //Utility

    public override string ToString()
    {
        return BONUS_TYPE.CHARACTER + ": " + characterKey + " EP: " + bonusEP;
    }
}
