using UnityEngine;

public class CharacterStatusData
{
    public enum CHARACTER_STATUS
    {
        NORMAL,
        HAPPY,
        MAD,
        HATE_YOU,
        DROOL,
        STARVING,
        DIRTY,
        FULL_OF_SHIT,
        SICK,
        DIED
    }

    /// <summary>
    /// Checked in this order and the first match wins, so the worse statuses come first. Each entry
    /// matches when its attribute, as a percent of the character's maximum, lies between minPercent
    /// and maxPercent (both included). With no match the status is NORMAL.
    /// </summary>
    public static readonly CharacterStatusData[] DATA = new CharacterStatusData[] {
        new CharacterStatusData(CHARACTER_STATUS.DIED, AttributeData.ATTRIBUTE_TYPE.HEALTH, float.MinValue, 0f),
        new CharacterStatusData(CHARACTER_STATUS.SICK, AttributeData.ATTRIBUTE_TYPE.HEALTH, 0f, 25f),
        new CharacterStatusData(CHARACTER_STATUS.STARVING, AttributeData.ATTRIBUTE_TYPE.HUNGRY, float.MinValue, 10f),
        new CharacterStatusData(CHARACTER_STATUS.FULL_OF_SHIT, AttributeData.ATTRIBUTE_TYPE.HYGIENIS, float.MinValue, 10f),
        new CharacterStatusData(CHARACTER_STATUS.HATE_YOU, AttributeData.ATTRIBUTE_TYPE.HAPPY, float.MinValue, 10f),
        new CharacterStatusData(CHARACTER_STATUS.DROOL, AttributeData.ATTRIBUTE_TYPE.HUNGRY, 10f, 30f),
        new CharacterStatusData(CHARACTER_STATUS.DIRTY, AttributeData.ATTRIBUTE_TYPE.HYGIENIS, 10f, 30f),
        new CharacterStatusData(CHARACTER_STATUS.MAD, AttributeData.ATTRIBUTE_TYPE.HAPPY, 10f, 30f),
        new CharacterStatusData(CHARACTER_STATUS.HAPPY, AttributeData.ATTRIBUTE_TYPE.HAPPY, 80f, float.MaxValue)
    };

    public CHARACTER_STATUS status;
    public AttributeData.ATTRIBUTE_TYPE attributeType;
    public float minPercent, maxPercent;

    public CharacterStatusData(CHARACTER_STATUS status, AttributeData.ATTRIBUTE_TYPE attributeType, float minPercent, float maxPercent)
    {
        this.status = status;
        this.attributeType = attributeType;
        this.minPercent = minPercent;
        this.maxPercent = maxPercent;
    }

    /// <summary>
    /// The status of a character from its current attributes. Health 0 gives DIED, health 20 of 100
    /// gives SICK, hunger 25 of 100 gives DROOL.
    /// </summary>
    public static CHARACTER_STATUS getStatus(CharacterProgress characterProgress)
    {
        foreach (CharacterStatusData data in DATA)
        {
            int max = characterProgress.getMaxAttribute(data.attributeType);
            if (max <= 0)
            {
                continue;
            }
            float percent = 100f * characterProgress.getAttribute(data.attributeType) / max;
            if (percent >= data.minPercent && percent <= data.maxPercent)
            {
                return data.status;
            }
        }
        return CHARACTER_STATUS.NORMAL;
    }
}
