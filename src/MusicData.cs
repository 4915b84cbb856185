/*
 * Names the audio clips as relative asset path strings: one-shot sound effects first, then
 * background music tracks. They are plain static fields rather than readonly ones, so code
 * elsewhere could reassign a path at runtime.
 */
using UnityEngine;

public class MusicData {
    //SFX MIXER MUSIC PLAYER
    public static string SFX_BUY_OR_GET_ITEM = "Sounds/Buy or Get Item";
    public static string SFX_SELL_ITEM = "Sounds/Sell Item";
    public static string SFX_SELECT_ITEM = "Sounds/Select Item";
    public static string SFX_OBTAIN_EP = "Sounds/Obtain EP";
    public static string SFX_OBTAIN_GOLD = "Sounds/Obtain Gold";
    public static string SFX_BUTTON_ON_CLICK = "Sounds/Button on Click";
    public static string SFX_POPUP_MESSAGE_SHOW = "Sounds/Pop Up Message";
    public static string SFX_ATTACH_ORB = "Sounds/Attach Orb";
    public static string SFX_ORB_ATTACHED = "Sounds/Orb Attached";
    public static string SFX_EVOLUTION = "Sounds/Evolution";
    public static string SFX_GIVE_ITEM = "Sounds/Give Item";
    /// <summary>
    /// Effects for the JanKen arcade game, one for each round outcome.
    /// </summary>
    public static string SFX_ARCADE_JANKEN_WIN = "Sounds/Arcade/JanKen/Win";
    public static string SFX_ARCADE_JANKEN_LOSE = "Sounds/Arcade/JanKen/Lose";
    public static string SFX_ARCADE_JANKEN_DRAW = "Sounds/Arcade/JanKen/Draw";
    public static string SFX_ARCADE_PAIRS_WRONGFLIP = "Sounds/Arcade/Pairs/Wrong Flip";
    public static string SFX_ARCADE_PAIRS_FLIP = "Sounds/Arcade/Pairs/Flip Card";
    /// <summary>
    /// Combo sounds for the Pairs game, ordered by streak length from 1 to 5; the number prefix in
    /// each path keeps that order.
    /// </summary>
    public static string SFX_ARCADE_PAIRS_STREAK1 = "Sounds/Arcade/Pairs/Combo/1. Good";
    public static string SFX_ARCADE_PAIRS_STREAK2 = "Sounds/Arcade/Pairs/Combo/2. Nice";
    public static string SFX_ARCADE_PAIRS_STREAK3 = "Sounds/Arcade/Pairs/Combo/3. Excellent";
    public static string SFX_ARCADE_PAIRS_STREAK4 = "Sounds/Arcade/Pairs/Combo/4. Great";
    public static string SFX_ARCADE_PAIRS_STREAK5 = "Sounds/Arcade/Pairs/Combo/5. Perfect";

    /// <summary>
    /// Background music tracks, mostly stored under the Music folder.
    /// </summary>
    public static string MUSIC_GAME = "Music/Game";
    public static string MUSIC_SELECT_CHARACTER = "Music/SelectCharacter";
    public static string MUSIC_STORY = "Music/Story";
    public static string MUSIC_SHOP = "Music/Shop";
    public static string MUSIC_SPLASH_GAME = "Music/SplashScreen";
    public static string MUSIC_TRAVELLING = "Music/Travelling";
    /// <summary>
    /// The Pairs background music lives under the Sounds/Arcade folder instead of Music.
    /// </summary>
    public static string MUSIC_ARCADE_PAIRS = "Sounds/Arcade/Pairs/BGM Pairs";
}
