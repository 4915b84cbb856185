/*
 * Binds each monitoring panel to the player's slot with the same index. It wires two callbacks:
 * moving the camera to a slot closes every menu panel, and releasing a slime applies that
 * character's release bonus.
 */
using UnityEngine;

public class PanelBorderSlimeInfoScript : MonoBehaviour {

  public UIMenuScript uiMenuScript;

  public PanelItemSmallMonitoringScript[] ListPanelSlimeMonitoring = new PanelItemSmallMonitoringScript[SlotManager.MAX_SLOT];

  public void recreateContent()
  {
  	for(int i = 0; i < this.ListPanelSlimeMonitoring.Length; i ++)
  	{
  		this.ListPanelSlimeMonitoring[i].setSlotProgress(PlayerProgress.currentPlayerProgress.getSlot(i));
  		this.ListPanelSlimeMonitoring[i].setAfterMoveCameraToSlot(() => {
  			this.uiMenuScript.disposeAllPanel(null);
  		});
  		this.ListPanelSlimeMonitoring[i].setAfterReleaseSlime((CharacterProgress _releaseCharacterProgress) => {
  			//Process bounsnya
        CharacterData _character = CharacterData.DATA[_releaseCharacterProgress.typeBasicCharacter];
        SystemManagerCharacter.processReleaseBonus(_character.releaseBonus, () => {
          //Callback ketika sudah ditampilkan notif releasenya <- Akan berguna jika ada lebih dari 1 release
          //UI dan data slim nya di reload dulu
          this.recreateContent();
          GameManager.getInstance().slotManager.reloadSlotProgress();
          GameManager.getInstance().slotManager.reloadSlotCharacterGameObject();
        });
  		});
  	}
  }
  public void refreshContent()
  {
  }
}
