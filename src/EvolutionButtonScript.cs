/*
 * Opens the evolution popup for the slot that PlayerProgress marks as monitored, or shows a
 * translated notice when that slot has nothing evolvable. It also drives an Animator "glow" flag.
 */
using UnityEngine;

public class EvolutionButtonScript : MonoBehaviour {
    public EvolutionManager EvoPopUp;

    public void EvolutionOnClick()
    {
        Slot s = GameManager.getInstance().slotManager.getSlot(PlayerProgress.currentPlayerProgress.activeSlotMonitoring);
        // All three checks must pass: the slot has a character object, is marked assigned, and has
        // character progress for EvolutionManager to use.
        if (s.characterGameObject != null && s.slotProgress.isAssign && s.slotProgress.characterProgress != null)
        {
            EvoPopUp.setSlot(s.slotProgress);
            EvoPopUp.setShow(true);
        }
        else {
            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Evolution.Button.Slime Not Selected"), null, null, null, null);
        }
    }

	/// <summary>
	/// Passes f straight to the "glow" bool, so an Animator component is required on this object.
	/// </summary>
	public void setGlow(bool f)
	{
		if(f){
			GetComponent<Animator>().SetBool("glow", true);
		}else{
			GetComponent<Animator>().SetBool("glow", false);
		}
	}
}
