/*
 * Insurance ticket button shown beside the monitored slime. Its glow follows the slime's insured
 * state, and it is clickable only when a slime is present. Clicking asks the player to spend one
 * item 27 from the inventory to insure the slime in the active monitoring slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class InsuranceTicketNotif : MonoBehaviour
{
    private Animator animator;

    public Button ticketButton;
    // Use this for initialization
    void Awake()
    {
        // Cached for setIsInsured, which uses it without a check, so Awake must have run (the
        // object active at least once) before that call.
        animator = GetComponent<Animator>();
    }

    public void setIsInsured(bool insured)
    {
        animator.SetBool("glow", insured);
    }

    public void setIsThereSlime(bool isThereSlime)
    {
        ticketButton.interactable = isThereSlime;
    }

    public void insuranceOnClick()
    {
        Slot slotMon = GameManager.getInstance().slotManager.getSlot(PlayerProgress.currentPlayerProgress.activeSlotMonitoring);
        // All three checks must pass; an empty or unassigned slot falls through to the final
        // prompt asking the player to select a slime.
        if (slotMon.characterGameObject != null && slotMon.slotProgress.isAssign && slotMon.slotProgress.characterProgress != null)
        {
            if (slotMon.slotProgress.characterProgress.isInsured)
            {
                SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, slotMon.slotProgress.characterProgress.name + " already Insured.");
            }
            else
            {
                string desc = "You have {0} insurance ticket{1}.\nDo you want to apply on {2} right now?";
                int count = PlayerProgress.currentPlayerProgress.inventory[27];
                // The count is read once, when the prompt opens. For 1 the text reads "1 insurance
                // ticket", for 3 "3 insurance tickets", and 0 also gives the singular. The
                // callback captures slotMon, so a yes applies to the slot that was active at click
                // time.
                SystemManager.ShowSingleBonusPopUp(true, string.Format(desc, count, count > 1 ? "s" : string.Empty, slotMon.slotProgress.characterProgress.name), new HStringString(ItemData.DATA[27].sSpritePrefab, count + "x"), (reply) =>
                {
                    if (reply)
                    {
                        // Ticket availability is checked again on confirm; when removeItem reports
                        // failure the player only gets the shop hint and no insurance is applied.
                        if (PlayerProgress.currentPlayerProgress.removeItem(27))
                        {
                            slotMon.slotProgress.characterProgress.applyInsurance(true);
                            // After insuring, the general UI and the monitoring view are reloaded
                            // so the new insured state is reflected on screen.
                            GameManager.getInstance().uiManager.reloadUIFromProgress();
                            GameManager.getInstance().slotManager.refreshUIMonitoring();
                            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "Your Slime " + slotMon.slotProgress.characterProgress.name + " now insured.");
                        }
                        else
                        {
                            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "You don't have any ticket right now. Please buy it on Shop.");
                        }
                    }

                });
            }
        }
        else
        {
            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "Please select Slime first before apply an insurance ticket.");
        }
    }
}
