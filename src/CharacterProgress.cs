using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved state of one slime: its type, attributes, evolution points, attached orbs and insurance.
/// The limits come from CharacterData.DATA[typeBasicCharacter].
/// </summary>
[Serializable]
public class CharacterProgress
{
    //Key of CharacterData.DATA
    public int typeBasicCharacter;
    public string name;

    public int currentAttributeHappy;
    public int currentAttributeHungry;
    public int currentAttributeHygiene;
    public int currentAttributeHealth;

    public int currentEP;

    /// <summary>
    /// Orb keys (OrbData.DATA) in the order they were attached; entry i sits in orb slot i. The
    /// array grows by one for every orb attached.
    /// </summary>
    public int[] orbAttached;

    public bool isInsured;

    /// <summary>
    /// When each attribute last moved by simulation, indexed by AttributeData.ATTRIBUTE_TYPE. Kept
    /// by CharacterScript to simulate the time away from the game; null until first shown.
    /// </summary>
    public DateTime[] lastSimulationTime;

    /// <summary>
    /// Seconds spent at zero health, kept by CharacterScript to decide when the slime dies.
    /// </summary>
    public float zeroHealthSeconds;

    /// <summary>
    /// A newborn of the given CharacterData key, with that type's name, default attributes, default
    /// EP, no orbs and its default insurance.
    /// </summary>
    public CharacterProgress(int typeCharacter)
    {
        CharacterData cd = CharacterData.DATA[typeCharacter];

        this.typeBasicCharacter = typeCharacter;
        this.name = cd.name;

        this.currentAttributeHappy = cd.defaultAttributeHappy;
        this.currentAttributeHungry = cd.defaultAttributeHungry;
        this.currentAttributeHygiene = cd.defaultAttributeHygiene;
        this.currentAttributeHealth = cd.defaultAttributeHealth;
        this.currentEP = cd.defaultEP;

        this.orbAttached = new int[0];
        this.isInsured = cd.isInsured;
    }

    private CharacterData getData()
    {
        return CharacterData.DATA[typeBasicCharacter];
    }

    /// <summary>
    /// Mends a record from an older or damaged save: a missing name or orb array is filled in, and
    /// the attributes and EP are brought back within 0..max.
    /// </summary>
    public void verifyData()
    {
        CharacterData cd = getData();

        if (string.IsNullOrEmpty(this.name))
        {
            this.name = cd.name;
        }

        if (this.orbAttached == null)
        {
            this.orbAttached = new int[0];
        }

        this.currentAttributeHappy = Helper.limitMinMaxValue(this.currentAttributeHappy, 0, cd.maxAttributeHappy);
        this.currentAttributeHungry = Helper.limitMinMaxValue(this.currentAttributeHungry, 0, cd.maxAttributeHungry);
        this.currentAttributeHygiene = Helper.limitMinMaxValue(this.currentAttributeHygiene, 0, cd.maxAttributeHygiene);
        this.currentAttributeHealth = Helper.limitMinMaxValue(this.currentAttributeHealth, 0, cd.maxAttributeHealth);
        this.currentEP = Helper.limitMinMaxValue(this.currentEP, 0, cd.getMaxEP());
    }

    /// <summary>
    /// Drops orb keys that are not in OrbData.DATA and any orb past the number of orb slots (the
    /// EPGap count). The order of the orbs kept does not change.
    /// </summary>
    public void verifyValidOrbAttacted()
    {
        if (this.orbAttached == null)
        {
            this.orbAttached = new int[0];
            return;
        }

        int maxOrb = getData().EPGap.Length;
        List<int> validOrb = new List<int>();
        foreach (int orbKey in this.orbAttached)
        {
            if (OrbData.DATA.ContainsKey(orbKey) && validOrb.Count < maxOrb)
            {
                validOrb.Add(orbKey);
            }
        }
        this.orbAttached = validOrb.ToArray();
    }

    /// <summary>
    /// The types of the attached orbs that exist in OrbData.DATA, in slot order; an orb attached
    /// twice is listed twice.
    /// </summary>
    public List<OrbData.ORB_TYPE> getValidOrbTypeList()
    {
        List<OrbData.ORB_TYPE> list = new List<OrbData.ORB_TYPE>();
        if (this.orbAttached == null)
        {
            return list;
        }

        foreach (int orbKey in this.orbAttached)
        {
            OrbData orbData;
            if (OrbData.DATA.TryGetValue(orbKey, out orbData))
            {
                list.Add(orbData.key);
            }
        }
        return list;
    }

    /// <summary>
    /// Orb slot i opens when currentEP reaches EPGap[i]. With EPGap {200,400,600,800,1000}, 450 EP
    /// opens two slots.
    /// </summary>
    private int countOrbSlotUnlocked()
    {
        int count = 0;
        foreach (int gap in getData().EPGap)
        {
            if (this.currentEP >= gap)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// True when an opened orb slot is still empty, so an orb can be attached.
    /// </summary>
    public bool canStepEvolution()
    {
        int attached = this.orbAttached == null ? 0 : this.orbAttached.Length;
        return countOrbSlotUnlocked() > attached;
    }

    /// <summary>
    /// Puts the orb into the next empty orb slot. Fails (false) for an unknown orb or when no opened
    /// slot is empty.
    /// </summary>
    public bool attachOrb(OrbData orbData)
    {
        if (orbData == null || !OrbData.DATA.ContainsKey((int)orbData.key))
        {
            return false;
        }

        if (this.orbAttached == null)
        {
            this.orbAttached = new int[0];
        }

        if (!canStepEvolution())
        {
            return false;
        }

        int[] newOrbAttached = new int[this.orbAttached.Length + 1];
        for (int i = 0; i < this.orbAttached.Length; i++)
        {
            newOrbAttached[i] = this.orbAttached[i];
        }
        newOrbAttached[this.orbAttached.Length] = (int)orbData.key;
        this.orbAttached = newOrbAttached;

        return true;
    }

    /// <summary>
    /// Evolution needs full EP (the last EPGap) and every orb slot filled.
    /// </summary>
    public bool canEvolution()
    {
        CharacterData cd = getData();
        int attached = this.orbAttached == null ? 0 : this.orbAttached.Length;
        return this.currentEP >= cd.getMaxEP() && attached >= cd.EPGap.Length;
    }

    /// <summary>
    /// Sets whether the slime is insured (an insurance ticket was used on it).
    /// </summary>
    public void applyInsurance(bool insured)
    {
        this.isInsured = insured;
    }

    /// <summary>
    /// The insurance is used up when it saves a dying slime. With revive the attributes go back to
    /// the type's defaults and the time at zero health is cleared, so the slime is not dying any more;
    /// EP and orbs are kept.
    /// </summary>
    public void Insuranced(bool revive)
    {
        this.isInsured = false;

        if (revive)
        {
            CharacterData cd = getData();
            this.currentAttributeHappy = cd.defaultAttributeHappy;
            this.currentAttributeHungry = cd.defaultAttributeHungry;
            this.currentAttributeHygiene = cd.defaultAttributeHygiene;
            this.currentAttributeHealth = cd.defaultAttributeHealth;
            this.zeroHealthSeconds = 0;
        }
    }

    /// <summary>
    /// Current value of an attribute; EVOLUTION_POINT gives currentEP. GOLD is not a character
    /// attribute and gives 0.
    /// </summary>
    public int getAttribute(AttributeData.ATTRIBUTE_TYPE type)
    {
        switch (type)
        {
            case AttributeData.ATTRIBUTE_TYPE.HAPPY:
                return this.currentAttributeHappy;
            case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
                return this.currentAttributeHygiene;
            case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
                return this.currentAttributeHungry;
            case AttributeData.ATTRIBUTE_TYPE.HEALTH:
                return this.currentAttributeHealth;
            case AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT:
                return this.currentEP;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The type's maximum of an attribute; EVOLUTION_POINT gives getMaxEP. GOLD gives 0.
    /// </summary>
    public int getMaxAttribute(AttributeData.ATTRIBUTE_TYPE type)
    {
        CharacterData cd = getData();
        switch (type)
        {
            case AttributeData.ATTRIBUTE_TYPE.HAPPY:
                return cd.maxAttributeHappy;
            case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
                return cd.maxAttributeHygiene;
            case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
                return cd.maxAttributeHungry;
            case AttributeData.ATTRIBUTE_TYPE.HEALTH:
                return cd.maxAttributeHealth;
            case AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT:
                return cd.getMaxEP();
            default:
                return 0;
        }
    }

    /// <summary>
    /// Adds value (negative to take away) to an attribute and keeps it within 0..max. Returns the
    /// new value. GOLD is not a character attribute and is left alone.
    /// </summary>
    public int addAttribute(AttributeData.ATTRIBUTE_TYPE type, int value)
    {
        int newValue = Helper.limitMinMaxValue(getAttribute(type) + value, 0, getMaxAttribute(type));
        switch (type)
        {
            case AttributeData.ATTRIBUTE_TYPE.HAPPY:
                this.currentAttributeHappy = newValue;
                break;
            case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
                this.currentAttributeHygiene = newValue;
                break;
            case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
                this.currentAttributeHungry = newValue;
                break;
            case AttributeData.ATTRIBUTE_TYPE.HEALTH:
                this.currentAttributeHealth = newValue;
                break;
            case AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT:
                this.currentEP = newValue;
                break;
            default:
                return 0;
        }
        return newValue;
    }
}
