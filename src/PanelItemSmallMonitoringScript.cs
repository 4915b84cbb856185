/*
 * Drives one small slot card in the monitoring list. setSlotProgress binds the card to a slot,
 * dims it if the slot is not bought and clears the old display. When a character occupies the
 * slot, it also fills four attribute bars, the name and a display prefab, and enables release.
 * Clicking the card moves the background camera to that slot and runs an optional callback. The
 * release button asks for confirmation, empties the slot, moves the camera, saves and passes the
 * released character to a callback. setSlotProgress must run before either click, since both read
 * slotProgress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;

public class PanelItemSmallMonitoringScript : MonoBehaviour, IPointerClickHandler
{
    public static readonly string sPrefab = "Prefabs/UI/PanelItemSmallMonitoring";

    public GameObject blackPanel;
    public GameObject slimePicture;
    public Image iHappy, iHungry, iHygiene, iHealth;
    public Text tName;
    public Button releaseButton;

    private SlotProgress slotProgress;
    private System.Action afterMoveCameraToSlot;
    private System.Action<CharacterProgress> afterReleaseSlime;

    private bool isBought = true;

    public void setSlotProgress(SlotProgress sp)
    {
        slotProgress = sp;

        //isbougt
        if (slotProgress.isBought())
        {
            setIsBought(true);
        }
        else
        {
            setIsBought(false);
        }

        //reset
        foreach (Transform i in slimePicture.transform)
            Destroy(i.gameObject);
        releaseButton.interactable = false;

        iHappy.fillAmount = 0;
        iHungry.fillAmount = 0;
        iHygiene.fillAmount = 0;
        iHealth.fillAmount = 0;
        tName.text = "-";

        //fill

        if (slotProgress.characterProgress != null) {
            var cp = slotProgress.characterProgress;
            var cd = CharacterData.DATA[cp.typeBasicCharacter];

            // Each stat is clamped into 0..max before dividing, so the fill stays in 0..1; for
            // example happy 150 with max 100 fills 1, and -5 fills 0.
            iHappy.fillAmount = (float)Helper.limitMinMaxValue(cp.currentAttributeHappy, 0, cd.maxAttributeHappy) / cd.maxAttributeHappy;
            iHungry.fillAmount = (float)Helper.limitMinMaxValue(cp.currentAttributeHungry, 0, cd.maxAttributeHungry) / cd.maxAttributeHungry;
            iHygiene.fillAmount = (float)Helper.limitMinMaxValue(cp.currentAttributeHygiene, 0, cd.maxAttributeHygiene) / cd.maxAttributeHygiene;
            iHealth.fillAmount = (float)Helper.limitMinMaxValue(cp.currentAttributeHealth, 0, cd.maxAttributeHealth) / cd.maxAttributeHealth;

            tName.text = cp.name.ToUpper();

            releaseButton.interactable = true;

            // worldPositionStays is false, so the display keeps its prefab's local layout inside
            // the picture holder.
            var prefabSlime = PoolObjectUtil.createObject(cd.sPrefabDisplay);
            var slime = Instantiate(prefabSlime) as GameObject;
            slime.transform.SetParent(slimePicture.transform, false);
        }
    }

    public void setIsBought(bool b)
    {
        if (b)
        {
            // An unbought card is faded to 35% opacity and made non-interactable; OnPointerClick
            // checks this same Button flag, so clicks on it do nothing.
            GetComponent<Button>().interactable = true;
            GetComponent<CanvasGroup>().alpha = 1f;
            GetComponent<CanvasGroup>().interactable = true;
        }
        else
        {
            GetComponent<Button>().interactable = false;
            GetComponent<CanvasGroup>().alpha = 0.35f;
            GetComponent<CanvasGroup>().interactable = false;
        }
    }

    void Start() {
        // Existing listeners are removed first, so releaseOnClick is the only handler on the
        // button.
        releaseButton.onClick.RemoveAllListeners();
        releaseButton.onClick.AddListener(new UnityAction(releaseOnClick));
    }

    void releaseOnClick()
    {
        if (slotProgress.characterProgress != null)
        {
            string name = slotProgress.characterProgress.name;

            SystemManager.ShowPopUp(
                PopUpMessage.TYPE.YES_NO,
                string.Format(SystemManager.getTranslateText("SlimeInfo.PanelItemSmall.ReleaseSlime"), name),
                (bool confirm) => {
                    if (confirm)
                    {

                        // The character is captured before assignCharacter(null) clears the slot,
                        // so the callback still receives the character that was released.
                        CharacterProgress characterProgressTemp = slotProgress.characterProgress;
                        slotProgress.assignCharacter(null);

                        GameManager.getInstance().backgroundSceneManager.moveCameraToSlot(slotProgress.slotNumber, true);

                        // The emptied slot is saved before the caller is notified.
                        SaveLoad.Save();

                        afterReleaseSlime(characterProgressTemp);
                    }
                }
            );
        }
    }

    public void setAfterReleaseSlime(System.Action<CharacterProgress> func)
    {
        afterReleaseSlime = func;
    }

    public void setAfterMoveCameraToSlot(System.Action func)
    {
        afterMoveCameraToSlot = func;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The Button's interactable flag gates the click, so only bought slots move the camera.
        if (GetComponent<Button>().interactable)
        {
            GameManager.getInstance().backgroundSceneManager.moveCameraToSlot(slotProgress.slotNumber, true);
            if (afterMoveCameraToSlot != null)
                afterMoveCameraToSlot();
        }
    }
}
