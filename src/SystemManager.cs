/*
 * Keeps a single global object that survives scene loads, spawns a touch particle for each new
 * touch or Fire1 press, holds the active language, and offers static helpers that build pop-ups,
 * story dialogs, cover panels and the donate panel from prefabs. Every static helper reaches the
 * shared object through getInstance, which creates it on first use with a GPGSManager beside it
 * and loads a language when none is set. The pop-up helpers instantiate the same PopUpMessage
 * prefab and configure it by type, and ShowPopUp routes progress, single-bonus and list-bonus
 * types to dedicated helpers. Only one progress pop-up is tracked, and showing another first
 * confirms the old one away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**
 * Ini manage sistem management 
 * */
public class SystemManager : MonoBehaviour {

    public GPGSManager gpgsManager;
    public SmartLocalization.LanguageManager languageManager;

    /// <summary>
    /// The progress pop-up now shown, or null; DisposeProgressPopUp closes it by running its
    /// confirm action.
    /// </summary>
    private PopUpMessage loadingPopUpActive;

    /// <summary>
    /// Created lazily by getInstance and shared by every static method.
    /// </summary>
    private static SystemManager instance = null;


    /// <summary>
    /// The first call makes a new GameObject with both components, caches them and marks the object
    /// DontDestroyOnLoad so it persists across scenes. The language check runs on every call, so an
    /// existing instance without a language manager gets one here.
    /// </summary>
    public static SystemManager getInstance() {
        if (SystemManager.instance == null) {
            GameObject go = new GameObject();
            go.name = "System Manager (Global)";

            go.AddComponent<SystemManager>();
            go.AddComponent<GPGSManager>();
            SystemManager.instance = go.GetComponent<SystemManager>();
            SystemManager.instance.gpgsManager = go.GetComponent<GPGSManager>();

            DontDestroyOnLoad(go);
        }

        if (instance.languageManager == null)
            instance.reloadInstanceLanguageManager();

        return SystemManager.instance;
    }

    public void reloadInstanceLanguageManager()
    {
        languageManager = SmartLocalization.LanguageManager.Instance;

        // With null as the default, a missing preference reads as null, which is how a run without
        // a stored language is detected.
        string prefLangCode = PlayerPrefs.GetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE, null);
        // With no stored code and a supported device culture, the device culture is loaded.
        // Otherwise a stored code is used when present. With neither, the language manager keeps
        // its current language.
        if (languageManager.GetDeviceCultureIfSupported() != null && prefLangCode == null)
            languageManager.ChangeLanguage(languageManager.GetDeviceCultureIfSupported());
        else if (prefLangCode != null)
            languageManager.ChangeLanguage(prefLangCode);

        // The loaded language is written back, so later runs take the stored-code branch.
        PlayerPrefs.SetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE, languageManager.CurrentlyLoadedCulture.languageCode);
    }

    private string mouseTouchedEffectSPrefab = "Prefabs/Particle/MouseTouchedEffect";

    // Update is called once per frame
    void Update() {
        // Each touch that begins this frame spawns one particle at its screen position.
        for (int i = 0; i < Input.touchCount; ++i) {
            if (Input.GetTouch(i).phase == TouchPhase.Began) {
                fireTouchParticle(Input.GetTouch(i).position);
            }
        }

        // Fire1 presses spawn a particle at the mouse position in the same frame as any touches.
        if (Input.GetButtonDown("Fire1")) {
            fireTouchParticle(Input.mousePosition);
        }
    }

    public void fireTouchParticle(Vector3 pos) {
        Vector2 touchedPos = new Vector2(pos.x, pos.y);

        // The prefab path goes through PoolObjectUtil.createObject and the result is instantiated;
        // the effect then receives the raw screen position.
        GameObject touchedEffect = Instantiate(PoolObjectUtil.createObject(mouseTouchedEffectSPrefab)) as GameObject;
        touchedEffect.GetComponent<MouseTouchedEffectScript>().mousePosition = pos;
    }

    /// <summary>
    /// Does nothing when no progress pop-up is tracked; otherwise it confirms the pop-up and clears
    /// the reference.
    /// </summary>
    public static void DisposeProgressPopUp() {
        if (getInstance().loadingPopUpActive != null) {
            getInstance().loadingPopUpActive.GetComponent<PopUpMessage>().confirmOnClick();
            getInstance().loadingPopUpActive = null;
        }
    }

    public static void ShowProgressPopUp(string message) {
        // Closes any earlier progress pop-up first, so at most one is tracked.
        DisposeProgressPopUp();//make sure no progress active

        GameObject popUp = Instantiate(PoolObjectUtil.createObject(PopUpMessage.sPrefab)) as GameObject;
        popUp.GetComponent<PopUpMessage>().setMessage(message);
        popUp.GetComponent<PopUpMessage>().setType(PopUpMessage.TYPE.PROGRESS);

        // Parenting under the global object keeps the progress pop-up alive across scene loads
        // until DisposeProgressPopUp closes it.
        popUp.transform.SetParent(getInstance().transform);
        popUp.SetActive(true);

        getInstance().loadingPopUpActive = popUp.GetComponent<PopUpMessage>();
    }

    /// <summary>
    /// onClose runs when the pop-up's zoom-out completes and onConfirm on confirm; the whole bonus
    /// list is handed to addListBonus with the flag set to true.
    /// </summary>
    public static PopUpMessage ShowAllBonusPopUp(string message, System.Collections.Generic.List<HStringString> listSSprite = null, System.Action<bool> onClose = null, System.Action onConfirm = null) {

        GameObject popUp = Instantiate(PoolObjectUtil.createObject(PopUpMessage.sPrefab)) as GameObject;
        popUp.GetComponent<PopUpMessage>().setType(PopUpMessage.TYPE.LIST_GET_BONUS);
        popUp.GetComponent<PopUpMessage>().setMessage(message);
        popUp.GetComponent<PopUpMessage>().setOnConfirmOnClick(onConfirm);
        popUp.GetComponent<PopUpMessage>().setOnZoomOutOnComplete(onClose);
        popUp.GetComponent<PopUpMessage>().addListBonus(listSSprite, true);
        // Moving to last sibling draws the pop-up over its siblings in UI order.
        popUp.transform.SetAsLastSibling();

        popUp.SetActive(true);

        return (popUp.GetComponent<PopUpMessage>());
    }

    public static PopUpMessage ShowSingleBonusPopUp(bool isYesNo, string message, HStringString listSSprite = null, System.Action<bool> onClose = null, System.Action onConfirm = null, System.Action onCancel = null) {

        GameObject popUp = Instantiate(PoolObjectUtil.createObject(PopUpMessage.sPrefab)) as GameObject;
        // isYesNo chooses BONUS_YES_NO over BONUS_NORMAL; the pop-up shows a single bonus entry.
        popUp.GetComponent<PopUpMessage>().setType(isYesNo ? PopUpMessage.TYPE.BONUS_YES_NO : PopUpMessage.TYPE.BONUS_NORMAL);
        popUp.GetComponent<PopUpMessage>().setMessage(message);
        popUp.GetComponent<PopUpMessage>().setOnConfirmOnClick(onConfirm);
        popUp.GetComponent<PopUpMessage>().setOnCancelOnClick(onCancel);
        popUp.GetComponent<PopUpMessage>().setOnZoomOutOnComplete(onClose);
        popUp.GetComponent<PopUpMessage>().setBonus(listSSprite);
        popUp.transform.SetAsLastSibling();

        popUp.SetActive(true);

        return (popUp.GetComponent<PopUpMessage>());
    }

    public static void ShowPopUp(PopUpMessage.TYPE type, string message, System.Action<bool> onClose = null, System.Action onConfirm = null, System.Action onCancel = null, System.Collections.Generic.List<HStringString> listSSprite = null) {
        // The progress type takes only the message; callbacks and the list are not passed on, and
        // the pop-up is tracked for DisposeProgressPopUp.
        if (type == PopUpMessage.TYPE.PROGRESS) {
            ShowProgressPopUp(message);
        }
        else if (type == PopUpMessage.TYPE.BONUS_YES_NO || type == PopUpMessage.TYPE.BONUS_NORMAL) {
            // Single-bonus types receive only the first list entry, and a null or empty list
            // passes null. For example, a list of three entries shows just entry 0.
            ShowSingleBonusPopUp(type == PopUpMessage.TYPE.BONUS_YES_NO, message, listSSprite == null ? null : listSSprite.Count == 0 ? null : listSSprite[0], onClose, onConfirm, onCancel);
        }
        else if (type == PopUpMessage.TYPE.LIST_GET_BONUS) {
            // onCancel is not forwarded to list-bonus pop-ups.
            ShowAllBonusPopUp(message, listSSprite, onClose, onConfirm);
        }
        else {
            // The remaining types get the message and all three callbacks but no bonus or price.
            GameObject popUp = Instantiate(PoolObjectUtil.createObject(PopUpMessage.sPrefab)) as GameObject;
            popUp.GetComponent<PopUpMessage>().setType(type);
            popUp.GetComponent<PopUpMessage>().setMessage(message);
            popUp.GetComponent<PopUpMessage>().setOnConfirmOnClick(onConfirm);
            popUp.GetComponent<PopUpMessage>().setOnCancelOnClick(onCancel);
            popUp.GetComponent<PopUpMessage>().setOnZoomOutOnComplete(onClose);  
            popUp.transform.SetAsLastSibling();

            popUp.SetActive(true);
        }
    }

    /// <summary>
    /// Same setup as the other pop-ups plus the currency type and price to display; isYesNo chooses
    /// PRICE_YES_NO over PRICE_NORMAL.
    /// </summary>
    public static PopUpMessage ShowPricePopUp(bool isYesNo, string message, CurrencyData.CURRENCY_TYPE curType, long price, System.Action<bool> onClose = null, System.Action onConfirm = null, System.Action onCancel = null) {

        GameObject popUp = Instantiate(PoolObjectUtil.createObject(PopUpMessage.sPrefab)) as GameObject;
        popUp.GetComponent<PopUpMessage>().setType(isYesNo ? PopUpMessage.TYPE.PRICE_YES_NO : PopUpMessage.TYPE.PRICE_NORMAL);
        popUp.GetComponent<PopUpMessage>().setMessage(message);
        popUp.GetComponent<PopUpMessage>().setOnConfirmOnClick(onConfirm);
        popUp.GetComponent<PopUpMessage>().setOnCancelOnClick(onCancel);
        popUp.GetComponent<PopUpMessage>().setOnZoomOutOnComplete(onClose);
        popUp.GetComponent<PopUpMessage>().setPrice(curType, price);
        popUp.transform.SetAsLastSibling();

        popUp.SetActive(true);

        return (popUp.GetComponent<PopUpMessage>());
    }

    /// <summary>
    /// The dialog is only prepared unless autoStart is true, in which case it starts at index 0
    /// with the given listener.
    /// </summary>
    public static StoryDialogManager ShowStoryDialog(StoryDialogSingle[] dialogs, bool autoStart = false, StoryDialogManager.IStoryDialogManager iStoryDialogManager = null) {

        GameObject storyDialogManager = Instantiate(PoolObjectUtil.createObject(StoryDialogManager.sPrefab)) as GameObject;
        storyDialogManager.GetComponent<StoryDialogManager>().setStory(dialogs);
        storyDialogManager.transform.SetAsLastSibling();

        if (autoStart) {
            storyDialogManager.GetComponent<StoryDialogManager>().StartStory(iStoryDialogManager, 0);
        }

        return storyDialogManager.GetComponent<StoryDialogManager>();
    }

    /// <summary>
    /// Builds a cover panel that goes from cFrom to cTo using three durations, each defaulting to
    /// 1. _onDelay and _onEnd are handed to the panel, and StartCover runs at once only when
    /// autostart is true.
    /// </summary>
    public static GeneralCoverPanel ShowCover(
        bool autostart,
        Color cFrom,
        Color cTo,
        float _tDelay = 1, float _tBegin = 1, float _tEnd = 1,
        System.Action _onDelay = null,
        System.Action _onEnd = null
    ) {

        GameObject coverManager = Instantiate(PoolObjectUtil.createObject(GeneralCoverPanel.sPrefab)) as GameObject;
        coverManager.transform.SetAsLastSibling();
        coverManager.GetComponent<GeneralCoverPanel>().setData(cFrom, cTo, _tDelay, _tBegin, _tEnd);
        coverManager.GetComponent<GeneralCoverPanel>().setOnDelay(_onDelay);
        coverManager.GetComponent<GeneralCoverPanel>().setOnEnd(_onEnd);

        if (autostart) {
            coverManager.GetComponent<GeneralCoverPanel>().StartCover();
        }

        return coverManager.GetComponent<GeneralCoverPanel>();
    }
    
    /// <summary>
    /// Creates, shows and returns the donate panel, placed last among its siblings.
    /// </summary>
    public static Donate ShowDonate()
    {
        GameObject go = Instantiate(PoolObjectUtil.createObject(Donate.sPrefab)) as GameObject;
        go.transform.SetAsLastSibling();
        go.SetActive(true);
        return go.GetComponent<Donate>();
    }

    /// <summary>
    /// Looks the key up in the current language after getInstance has ensured one is loaded. A null
    /// or empty result returns the key itself, so a missing entry shows its key.
    /// </summary>
    public static string getTranslateText(string key, bool replaceNullAsKey = false)
    {
        string ret = SystemManager.getInstance().languageManager.GetTextValue(key);
        if (string.IsNullOrEmpty(ret))
            ret = key;
        return ret;
    }
}
