/*
 * Holds one dialog frame: the translation key for its message, the speaking character, a flow
 * number and a background name that stays null unless one is passed.
 */
using UnityEngine;

public class StoryDialogSingle {
    //utk SystemManager.getTranslateText();
    public string messageKey;
    public StoryDialogCharacterData basicCharacterData;
    public int flow;
    public string background;

    public StoryDialogSingle(int flow, StoryDialogCharacterData basicCharacterData, string messageKey, string background = null) {
        this.flow = flow;
        this.basicCharacterData = basicCharacterData;
        this.messageKey = messageKey;
        this.background = background;
    }
}
