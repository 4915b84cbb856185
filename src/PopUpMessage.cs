/*
 * Drives a modal popup whose type selects which button row and content panels are visible. It
 * scales in over a dimming backdrop, and a confirm or cancel click shrinks it and destroys it.
 * setMessage works before or after setType, because setType re-applies the current text. The click
 * callback fires at once, and the zoom-out callback fires after the 0.4-second close, with the
 * choice as a bool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class PopUpMessage : MonoBehaviour
{
    public enum TYPE
    {
        NORMAL = 0,
        YES_NO,
        PROGRESS,
        LIST_GET_BONUS,
        BONUS_YES_NO,
        BONUS_NORMAL,
        PRICE_YES_NO,
        PRICE_NORMAL,
    }

    public static string sPrefab = "Prefabs/UI/PopUpMessage";
    
    public Text messageText;

    public GameObject panelButtonNORMAL;
    public GameObject panelButtonYES_NO;

    public GameObject panelLIST_GET_BONUS;
    public GameObject panelBONUS_YES_NO;
    public PopUpMessagePanelPrice panelPRICE;

    public GameObject panel;
    public Image blackScreen;

    /// <summary>
    /// Either callback may stay null; each runs as soon as its button is clicked, before the close
    /// animation ends.
    /// </summary>
    public System.Action funcOnConfirmOnClick;
    public System.Action funcOnCancelOnClick;
    /// <summary>
    /// Receives true after a confirm and false after a cancel, once the shrink tween completes.
    /// </summary>
    public System.Action<bool> funcOnZoomOutOnComplete;


    // Buttons to disable choise.
    public Button yesButton;
    public Button noButton;
    public Button okButton;

    /// <summary>
    /// Kept so setMessage knows whether to send the text to the bonus panel as well.
    /// </summary>
    private PopUpMessage.TYPE type;
    private bool isConfirmYes;

    public void setType(PopUpMessage.TYPE _type)
    {
        type = _type;

        // Only the NORMAL and YES_NO button rows are toggled here; PROGRESS hides both rows.
        switch (type)
        {
            case PopUpMessage.TYPE.PRICE_NORMAL:
                panelButtonNORMAL.SetActive(true);
                panelButtonYES_NO.SetActive(false);
                break;

            case PopUpMessage.TYPE.PRICE_YES_NO:
                panelButtonNORMAL.SetActive(false);
                panelButtonYES_NO.SetActive(true);
                break;

            case PopUpMessage.TYPE.BONUS_NORMAL:
                panelButtonNORMAL.SetActive(true);
                panelButtonYES_NO.SetActive(false);
                break;

            case PopUpMessage.TYPE.BONUS_YES_NO:
                panelButtonNORMAL.SetActive(false);
                panelButtonYES_NO.SetActive(true);
                break;
            
            case PopUpMessage.TYPE.LIST_GET_BONUS:
                panelButtonNORMAL.SetActive(true);
                panelButtonYES_NO.SetActive(false);
                break;

            case PopUpMessage.TYPE.PROGRESS:
                panelButtonNORMAL.SetActive(false);
                panelButtonYES_NO.SetActive(false);
                break;

            case PopUpMessage.TYPE.YES_NO:
                panelButtonNORMAL.SetActive(false);
                panelButtonYES_NO.SetActive(true);
                break;

            case PopUpMessage.TYPE.NORMAL:
            default:
                panelButtonNORMAL.SetActive(true);
                panelButtonYES_NO.SetActive(false);
                break;
        }

        if (type == PopUpMessage.TYPE.LIST_GET_BONUS)
        {
            panelLIST_GET_BONUS.SetActive(true);
            // The list type drops the message's minimum layout height to 0, so the message does
            // not reserve 50 units of space above the list.
            messageText.gameObject.GetComponent<LayoutElement>().minHeight = 0;
        }
        else
        {
            panelLIST_GET_BONUS.SetActive(false);
            messageText.gameObject.GetComponent<LayoutElement>().minHeight = 50;
        }

        if (type == PopUpMessage.TYPE.BONUS_YES_NO || type == PopUpMessage.TYPE.BONUS_NORMAL)
        {
            panelBONUS_YES_NO.SetActive(true);
            // Bonus types show their text inside panelBONUS_YES_NO, so the plain message label is
            // hidden.
            messageText.gameObject.SetActive(false);
        }
        else
        {
            panelBONUS_YES_NO.SetActive(false);
            messageText.gameObject.SetActive(true);
        }

        if (type == PopUpMessage.TYPE.PRICE_YES_NO || type == PopUpMessage.TYPE.PRICE_NORMAL)
        {
            panelPRICE.gameObject.SetActive(true);
        }
        else
        {
            panelPRICE.gameObject.SetActive(false);
        }

        // Re-applying the current text makes a message set before setType reach the bonus panel
        // when the type is a bonus type.
        setMessage(messageText.text);
    }

    public void setBonus(HStringString bonus)
    {
        // sValue is the sprite prefab path and s2Value the caption; the sprite comes from the
        // shared cache.
        panelBONUS_YES_NO.GetComponent<PopUpMessagePanelBonus>().itemIconContainer.setSprite(PoolObjectUtil.getSpriteFromSpritePrefab(bonus.sValue));
        panelBONUS_YES_NO.GetComponent<PopUpMessagePanelBonus>().itemIconContainer.setText(bonus.s2Value);
    }

    public void setPrice(CurrencyData.CURRENCY_TYPE ct, long price)
    {
        panelPRICE.setPrice(ct, price);
    }

    public void addListBonus(List<HStringString> sList, bool clearAllFirst = false)
    {
        if (clearAllFirst)
        {
            foreach (Transform child in panelLIST_GET_BONUS.transform)
            {
                // Destroy takes effect at the end of the frame, so old entries still sit in the
                // layout for the current frame.
                Destroy(child.gameObject);
            }
        }

        foreach (HStringString valueString in sList)
        {
            GameObject go = Instantiate(PoolObjectUtil.createObject(PopUpMessageItemIconContainer.sPrefab)) as GameObject;

            // Each entry is named after its sprite path; duplicate paths produce separate entries.
            go.name = valueString.sValue;
            go.transform.SetParent(panelLIST_GET_BONUS.transform);
            // SetParent keeps the world scale by default, which can change the local scale, so the
            // local scale is reset to 1.
            go.transform.localScale = new Vector3(1, 1, 1);

            go.GetComponent<PopUpMessageItemIconContainer>().setSprite(PoolObjectUtil.getSpriteFromSpritePrefab(valueString.sValue));
            go.GetComponent<PopUpMessageItemIconContainer>().setText(valueString.s2Value);
        }
    }

    public void setMessage(string text)
    {
        if (type == PopUpMessage.TYPE.BONUS_YES_NO || type == PopUpMessage.TYPE.BONUS_NORMAL)
        {
            panelBONUS_YES_NO.GetComponent<PopUpMessagePanelBonus>().setMessage(text);
        }

        messageText.text = text;
    }

    public void setOnZoomOutOnComplete(System.Action<bool> func)
    {
        funcOnZoomOutOnComplete = func;
    }

    public void setOnConfirmOnClick(System.Action func)
    {
        funcOnConfirmOnClick = func;
    }

    public void setOnCancelOnClick(System.Action func)
    {
        funcOnCancelOnClick = func;
    }


    private void Awake()
    {
        // Starts fully transparent and at zero scale so that Start can animate it in.
        blackScreen.color = new Color(0, 0, 0, 0);
        panel.transform.localScale = new Vector3(0, 0, 0);
    }

    private void Start()
    {
        MusicMixer.playSfx(MusicData.SFX_POPUP_MESSAGE_SHOW, 1);

        // Scale-in and backdrop fade both take 0.25 seconds; easeOutBack overshoots slightly
        // before settling at full size.
        LeanTween.scale(panel, new Vector3(1f, 1f, 1f), 0.25f).setEase(LeanTweenType.easeOutBack);
        LeanTween.value(blackScreen.gameObject, new Color(0, 0, 0, 0), new Color(0, 0, 0, 0.74509805f), 0.25f).setOnUpdateColor(updateColorBlackScreen);
    }

    private void updateColorBlackScreen(Color c)
    {
        blackScreen.color = c;
    }

    void disableButton()
    {
        // All three buttons are used whatever the type, so each must be assigned; disabling them
        // stops a second click from starting another close.
        okButton.interactable = false;
        yesButton.interactable = false;
        noButton.interactable = false;
    }

    public void confirmOnClick()
    {
        disableButton();
        isConfirmYes = true;

        // The backdrop fades over the same 0.4 seconds as the panel shrinks; only the scale tween
        // reports completion.
        LeanTween.value(blackScreen.gameObject, new Color(0, 0, 0, 0.74509805f), new Color(0, 0, 0, 0), 0.4f).setOnUpdateColor(updateColorBlackScreen);

        LeanTween.scale(panel, new Vector3(0f, 0f, 0f), 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(ZoomOutOnComplete);

        if (funcOnConfirmOnClick != null)
        {
            funcOnConfirmOnClick();
        }
    }

    public void cancelOnClick()
    {
        disableButton();
        isConfirmYes = false;

        LeanTween.value(blackScreen.gameObject, new Color(0, 0, 0, 0.74509805f), new Color(0, 0, 0, 0), 0.4f).setOnUpdateColor(updateColorBlackScreen);

        LeanTween.scale(panel, new Vector3(0f, 0f, 0f), 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(ZoomOutOnComplete);

        if (funcOnCancelOnClick != null)
        {
            funcOnCancelOnClick();
        }
    }

    private void ZoomOutOnComplete()
    {
        // Unity defers Destroy to the end of the frame, so the callback below still runs.
        Destroy(gameObject);

        if (funcOnZoomOutOnComplete != null)
        {
            funcOnZoomOutOnComplete(isConfirmYes);
        }
    }
}
