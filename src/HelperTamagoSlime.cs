/*
 * Supplies static random helpers built on UnityEngine.Random and fixed lookup tables that
 * translate item keys to orb, scene and slot keys and back. Each converter pair inverts the other
 * for its listed keys. Any unlisted input takes the default branch, which yields key 0 or the base
 * item key 28, 25 or 20.
 */
using System;
using UnityEngine;

public class HelperTamagoSlime
{
    public HelperTamagoSlime()
    {
    }

    /// <summary>
    /// Float Range includes both bounds, so the default call returns a value from 0 to 100
    /// inclusive.
    /// </summary>
    public static float getRandomGatcha(float rangeA = 0f, float rangeB = 100f)
    {
        return UnityEngine.Random.Range(rangeA, rangeB);
    }

    public static bool getRandomBool()
    {
        // Integer Range excludes its upper bound, so this yields 0 or 1 with equal chance.
        return UnityEngine.Random.Range(0, 2) == 1 ? true : false;
    }

    /// <summary>
    /// Picks a random point value from a band chosen by star count. The integer upper bound is
    /// exclusive, so positive bands hold four values and negative bands five; for example, stars 3
    /// gives 9 to 12 and stars -3 gives -15 to -11.
    /// </summary>
    public static int getRandomPoint(int stars)
    {
        switch (stars)
        {
            case -10:
                return UnityEngine.Random.Range(-50, -45);
            case -9:
                return UnityEngine.Random.Range(-45, -40);
            case -8:
                return UnityEngine.Random.Range(-40, -35);
            case -7:
                return UnityEngine.Random.Range(-35, -30);
            case -6:
                return UnityEngine.Random.Range(-30, -25);
            case -5:
                return UnityEngine.Random.Range(-25, -20);
            case -4:
                return UnityEngine.Random.Range(-20, -15);
            case -3:
                return UnityEngine.Random.Range(-15, -10);
            case -2:
                return UnityEngine.Random.Range(-10, -5);
            case -1:
                return UnityEngine.Random.Range(-5, 0);
            case 1:
                return UnityEngine.Random.Range(1, 5);
            case 2:
                return UnityEngine.Random.Range(5, 9);
            case 3:
                return UnityEngine.Random.Range(9, 13);
            case 4:
                return UnityEngine.Random.Range(13, 17);
            case 5:
                return UnityEngine.Random.Range(17, 21);
            case 6:
                return UnityEngine.Random.Range(21, 25);
            case 7:
                return UnityEngine.Random.Range(25, 29);
            case 8:
                return UnityEngine.Random.Range(29, 33);
            case 9:
                return UnityEngine.Random.Range(33, 37);
            case 10:
                return UnityEngine.Random.Range(37, 41);
            // Zero and any star count outside -10 to 10 give exactly 0, with no randomness.
            default: //0
                return 0;
        }
    }

    public static int convertItemKeyToOrbKey(int itemKey)
    {
        switch (itemKey)
        {
            case 29:
                return 1;
            case 30:
                return 2;
            case 28:
            default:
                return 0;
        }
    }

    public static int convertOrbKeyToItemKey(int OrbKey)
    {
        switch (OrbKey)
        {
            case 1:
                return 29;
            case 2:
                return 30;
            case 0:
            default:
                return 28;
        }
    }

    /// <summary>
    /// Item 25 shares the default branch, so it and any unknown item both map to scene 0.
    /// </summary>
    public static int convertItemKeyToSceneKey(int itemKey) {
        switch (itemKey) {
            case 31:
                return 2;
            case 26:
                return 1;
            case 25:
            default:
                return 0;
        }
    }

    public static int convertSceneKeyToItemKey(int sceneKey) {
        switch (sceneKey) {
            case 2:
                return 31;
            case 1:
                return 26;
            case 0:
            default:
                return 25;
        }
    }

    /// <summary>
    /// Items 20 to 24 map in order to slots 0 to 4, and anything else also maps to slot 0.
    /// </summary>
    public static int convertItemKeyToSlotKey(int itemKey) {
        switch (itemKey) {
            case 21:
                return 1;
            case 22:
                return 2;
            case 23:
                return 3;
            case 24:
                return 4;
            case 20:
            default:
                return 0;
        }
    }

    public static int convertSlotKeyToItemKey(int slotKey) {
        switch (slotKey) {
            case 1:
                return 21;
            case 2:
                return 22;
            case 3:
                return 23;
            case 4:
                return 24;
            case 0:
            default:
                return 20;
        }
    }
}
