/*
 * Holds two fixed dialog scripts as static arrays of StoryDialogSingle frames, ready to hand to
 * StoryDialogManager.setStory. Each frame pairs a speaker taken from StoryDialogCharacterData.DATA
 * index 0 or 1 with a translation key. No frame passes a background, so background stays null.
 * StoryDialogManager steps through an array by position, so reordering entries changes playback
 * order even though each flow value stays the same.
 */
using UnityEngine;

/// <summary>
/// The arrays are static, so they are built once when the class is first touched and need no scene
/// instance. That first touch fails if DATA holds fewer than two entries.
/// </summary>
public class StoryDialogData: MonoBehaviour {
    /// <summary>
    /// Twenty frames with flow 0 to 19, each matching its array index. Each key's three-digit
    /// counter is flow plus one; for example, flow 9 uses 010. The fields are public and not
    /// readonly, so a caller that edits an entry or reassigns the field changes it for every later
    /// user.
    /// </summary>
    public static StoryDialogSingle[] STORY_FIRST_SLIME_DIE = {
        new StoryDialogSingle(0, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.001.Alex"),
        new StoryDialogSingle(1, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.002.Dorat"),
        new StoryDialogSingle(2, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.003.Dorat"),
        new StoryDialogSingle(3, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.004.Alex"),
        new StoryDialogSingle(4, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.005.Dorat"),
        new StoryDialogSingle(5, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.006.Dorat"),
        new StoryDialogSingle(6, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.007.Alex"),
        new StoryDialogSingle(7, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.008.Alex"),
        new StoryDialogSingle(8, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.009.Alex"),
        new StoryDialogSingle(9, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.010.Dorat"),
        new StoryDialogSingle(10, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.011.Dorat"),
        new StoryDialogSingle(11, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.012.Alex"),
        new StoryDialogSingle(12, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.013.Dorat"),
        new StoryDialogSingle(13, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.014.Alex"),
        new StoryDialogSingle(14, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.015.Dorat"),
        new StoryDialogSingle(15, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.016.Alex"),
        new StoryDialogSingle(16, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.017.Dorat"),
        new StoryDialogSingle(17, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.018.Alex"),
        new StoryDialogSingle(18, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeDie.019.Dorat"),
        new StoryDialogSingle(19, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeDie.020.Alex"),
    };

    /// <summary>
    /// Sixteen frames with flow 0 to 15, following the same index and key-counter rule. The speaker
    /// alternates between DATA index 0 and 1, except at frames 8 and 9, which both use index 0.
    /// </summary>
    public static StoryDialogSingle[] STORY_FIRST_SLIME_SICK = {
        new StoryDialogSingle(0, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.001.Alex"),
        new StoryDialogSingle(1, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.002.Dorat"),
        new StoryDialogSingle(2, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.003.Alex"),
        new StoryDialogSingle(3, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.004.Dorat"),
        new StoryDialogSingle(4, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.005.Alex"),
        new StoryDialogSingle(5, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.006.Dorat"),
        new StoryDialogSingle(6, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.007.Alex"),
        new StoryDialogSingle(7, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.008.Dorat"),
        new StoryDialogSingle(8, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.009.Alex"),
        new StoryDialogSingle(9, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.010.Alex"),
        new StoryDialogSingle(10, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.011.Dorat"),
        new StoryDialogSingle(11, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.012.Alex"),
        new StoryDialogSingle(12, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.013.Dorat"),
        new StoryDialogSingle(13, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.014.Alex"),
        new StoryDialogSingle(14, StoryDialogCharacterData.DATA[1], "UI.StoryDialogData.StoryFirstSlimeSick.015.Dorat"),
        new StoryDialogSingle(15, StoryDialogCharacterData.DATA[0], "UI.StoryDialogData.StoryFirstSlimeSick.016.Alex"),
    };
}
