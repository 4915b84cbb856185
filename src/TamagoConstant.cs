/*
 * Holds global read-only switches for cheats and saving, plus the player-prefs key for the default
 * language.
 */
using UnityEngine;


public class TamagoConstant
{
    public static readonly bool ENABLE_CHEAT = false;

    public static readonly bool ENABLE_SAVE_GAME = true;

    public static readonly string PLAYER_PREF_KEY_DEFAULT_LANGUAGE = "DEFAULT_LANGUAGE";

}
