/*
 * Holds references to HUD widgets and writes gold, XEN and slot counts into their texts as plain
 * numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
    public ItemPopUp itemPopUp;
    public Text goldText;
    public Text xenText;
    public Text slotText;
    public ExperienceBar experienceBar;
    public AttributeBar attributeBar;

    public Image slotImage;

    public InsuranceTicketNotif insuranceTicketUI;

    public EvolutionButtonScript evolutionButtonScript;

    /// <summary>
    /// Reads PlayerProgress.currentPlayerProgress, which must be set before this runs; the other
    /// widget fields are not touched here.
    /// </summary>
    public void reloadUIFromProgress() {
        setGoldText(PlayerProgress.currentPlayerProgress.currentGold);
        setXenText(PlayerProgress.currentPlayerProgress.currentXen);
        setSlotText(PlayerProgress.currentPlayerProgress.countSlotAssigned(), PlayerProgress.currentPlayerProgress.countSlotBought());
    }

    public void setGoldText(int a) {
        goldText.text = string.Empty + a;
    }

    public void setXenText(int a) {
        xenText.text = string.Empty + a;
    }

    /// <summary>
    /// Shows assigned over bought slots; for example, 3 and 5 display as 3/5.
    /// </summary>
    public void setSlotText(int a, int b) {
        slotText.text = string.Empty + a + "/" + b;
    }

}
