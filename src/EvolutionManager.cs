/*
 * Runs an evolution window for the selected slot's character. Showing the window scales the panel
 * in and fades in a dark backdrop. It then rebuilds five orb sockets from the character's attached
 * orbs and fills a horizontal snap list with one draggable entry per id in listItemForOrb.
 * Dropping an entry on an open socket marks it as holding a pending orb, and infuseCharacter later
 * spends one inventory item per pending orb, attaches it, saves and moves on to
 * evolutionCharacter. Evolution swaps the slot's character for a new type chosen from the valid
 * attached orbs, then plays a spin-and-white-flash sequence; setSlot must be called first, since
 * loadCharacter reads slotProgress and characterProgress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class EvolutionManager : MonoBehaviour {
	/// <summary>
	/// Keys into OrbData.DATA used to build the draggable list; each must exist there, because
	/// createOrbItem indexes the dictionary directly.
	/// </summary>
	public static int[] listItemForOrb = new int[] { 0, 1, 2 };

	public PanelBlackScript blackScreen;
	public PanelBlackScript backgroundLightCharScreen;
	public Image whiteScreen;
	public HorizontalScrollSnap horizontalScrollSnap;
	public ScrollRect scrollRect;
	public GameObject panel;
	public GameObject scrollContentLayout;
	private SlotProgress slotProgress;
	private CharacterProgress characterProgress;
	/// <summary>
	/// Set by Start and setShow, so Start hides the panel and this object only on its first run,
	/// and never when setShow already ran before Start.
	/// </summary>
	private bool alreadyRun;
	public GameObject slimePicture;
	/// <summary>
	/// Socket i matches orbAttached[i] and EPGap[i]; loadCharacter's threshold loop and
	/// onEndDragged index slots 0 to 4 without null checks, so all five must be assigned.
	/// </summary>
	public OrbPlacerInfo[] orbPlacer = new OrbPlacerInfo[5];
	/// <summary>
	/// Scripts of the entries in the scroll list; initEvolution rebuilds the list only while this
	/// is empty.
	/// </summary>
	private List<OrbEvolutionDraggedScript> orbListGameObject = new List<OrbEvolutionDraggedScript> ();

	public void setCharacter (CharacterProgress cp)
	{
		this.characterProgress = cp;

	}

	public void setSlot (SlotProgress sp)
	{
		this.slotProgress = sp;
		this.setCharacter(this.slotProgress.characterProgress);
	}

	private void Start ()
	{
		// Both backdrops close the window on click; these handlers are registered on every Start,
		// before the alreadyRun check.
		this.blackScreen.setOnClick (delegate {
			this.setShow (false);
		});

		this.backgroundLightCharScreen.setOnClick (delegate {
			this.setShow (false);
		});

		if (this.alreadyRun)
			return;

		if (this.panel.activeSelf)
			this.panel.SetActive (false);

		if (gameObject.activeSelf)
			this.gameObject.SetActive (false);

		this.alreadyRun = true;
	}

	/// <summary>
	/// The orb list is built once and then reused; updateOrbItemList(true) clears each entry's
	/// delta and re-reads its count from the inventory on every call.
	/// </summary>
	public void initEvolution (bool bResetWindowEvo = true)
	{
		if (bResetWindowEvo)
			this.resetWindowEvo ();
		
		this.loadCharacter ();

		if (this.orbListGameObject.Count <= 0) {
			this.clearOrbList ();
			this.createOrbItem (EvolutionManager.listItemForOrb);
		}

		this.updateOrbItemList(true);
	}

	public void resetWindowEvo ()
	{
		// Zero-length tweens apply at once, putting the rotation back to 0 and the white overlay's
		// alpha to 0 in case an earlier evolution sequence left them changed.
		LeanTween.rotate (this.backgroundLightCharScreen.gameObject, new Vector3 (0, 0, 0), 0f);
		LeanTween.value (this.whiteScreen.gameObject, new Color (1, 1, 1, 0f), new Color (1, 1, 1, 0f), 0f).setOnUpdateColor (this.updateColorWhiteScreen);
		this.whiteScreen.gameObject.SetActive (false);
	}

	public void setShow (bool show)
	{
		this.alreadyRun = true;
		// Showing scales the panel from 0 to 1 over 0.25 s while the backdrop fades to alpha
		// 0.7333333 over the same time, then loads the character data.
		if (show) {
			this.panel.transform.localScale = new Vector3 (0, 0, 0);
			this.panel.SetActive (true);
			LeanTween.scale (this.panel, new Vector3 (1, 1, 1), 0.25f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
				this.onLoadComplete ();
			});
			LeanTween.value (this.blackScreen.gameObject, new Color (0f, 0f, 0f, 0f), new Color (0f, 0f, 0f, 0.7333333f), 0.25f).setOnUpdateColor (this.updateColorBlackScreen);

			this.gameObject.SetActive (true);

			this.initEvolution (true);
		} else {
			// The backdrop fade (0.41 s) outlasts the panel shrink (0.4 s), and its completion
			// deactivates the whole object, so the panel finishes animating first.
			LeanTween.scale (this.panel, new Vector3 (0, 0, 0), 0.4f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
				this.panel.SetActive (false);
			});
			LeanTween.value (this.blackScreen.gameObject, new Color (0f, 0f, 0f, 0.7333333f), new Color (0f, 0f, 0f, 0f), 0.41f).setOnUpdateColor (this.updateColorBlackScreen).setOnComplete (delegate {
				this.gameObject.SetActive (false);
			});
		}
			
	}

	private void onLoadComplete ()
	{
	}

	/// <summary>
	/// Fails with a popup when no slot or character is set; otherwise it first clears and closes
	/// every socket so stale orbs from another character never remain.
	/// </summary>
	public void loadCharacter ()
	{
		if (this.slotProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Button.Not Select Slime"), null);
			return;
		}

		if (this.characterProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Button.Not Select Slime"), null);
			return;
		}

		this.characterProgress.verifyData ();

		CharacterData charData = CharacterData.DATA [this.characterProgress.typeBasicCharacter];

		foreach (OrbPlacerInfo c in orbPlacer) {
			if (c != null) {
				c.setOrbData (null);
				c.setCanAttachOrb (false);
			}
		}

		// Attached entries beyond the socket count are ignored, and each entry with no orb
		// definition raises its own popup.
		for (int i = 0; i < this.characterProgress.orbAttached.Length; i++) {
			OrbData orbData = OrbData.getOrbData (this.characterProgress.orbAttached [i]);
			if (i < this.orbPlacer.Length && orbData != null) {
				if (this.orbPlacer [i] != null) {
					this.orbPlacer [i].setOrbData (orbData);
					this.orbPlacer [i].setCanAttachOrb(false);
					this.orbPlacer [i].setIsNewOrb (false);
				}
			} else {
				if (orbData == null) {
					SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Load Character.Orb Data Not Found"), null);
				}
			}
		}

		// Each EP threshold the character has reached opens the matching empty socket. For
		// example, with EPGap {0, 100, 300} and currentEP 150, sockets 0 and 1 open; thresholds
		// past index 4 fall to the default case.
		for (int i = 0; i < charData.EPGap.Length; i++) {
			if (this.characterProgress.currentEP >= charData.EPGap [i]) {
				switch(i) {
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					if (this.orbPlacer [i].orbData == null) {
						this.orbPlacer [i].setCanAttachOrb (true);
					}
					break;
				default:
					break;
				}
			}
		}

		// The old display is destroyed and the prefab for this character type is added; SetParent
		// with false keeps the prefab's local layout under slimePicture.
		foreach (Transform transform in this.slimePicture.transform) {
			UnityEngine.Object.Destroy (transform.gameObject);
		}

		UnityEngine.Object prefabSlimePicture = PoolObjectUtil.createObject (charData.sPrefabDisplay);
		GameObject goSlimePicture = UnityEngine.Object.Instantiate (prefabSlimePicture) as GameObject;
		goSlimePicture.transform.SetParent (this.slimePicture.transform, false);

	}

	public void clearOrbList ()
	{
		GameObject[] outGosOldChild;
		// RemoveAllChildren detaches the entries and returns them through the out array, so they
		// are destroyed here.
		this.horizontalScrollSnap.RemoveAllChildren (out outGosOldChild);
		foreach (GameObject goOldChild in outGosOldChild) {
			UnityEngine.Object.Destroy (goOldChild);
		}

		this.orbListGameObject.Clear ();
	}

	private void createOrbItem (int[] listItem)
	{
		this.orbListGameObject.Clear ();

		foreach (int i in listItem) {
			OrbData orbData = OrbData.DATA [i];

			GameObject goItemDummy = UnityEngine.Object.Instantiate (PoolObjectUtil.createObject (OrbEvolutionDraggedScript.itemDummySPrefab)) as GameObject;
			this.horizontalScrollSnap.AddChild (goItemDummy);

			// Each entry's scale is reset to 1 after it is added, and its drag-end is routed to
			// onEndDragged.
			goItemDummy.transform.localScale = new Vector3 (1, 1, 1);
			goItemDummy.GetComponent<OrbEvolutionDraggedScript>().setOrbData (orbData);
			goItemDummy.GetComponent<OrbEvolutionDraggedScript> ().setOnDraggedEnd (delegate(PointerEventData _eventData, OrbData _orbData, ItemData _itemData) {
				this.onEndDragged (_eventData, _orbData, _itemData);
			});

			this.orbListGameObject.Add (goItemDummy.GetComponent<OrbEvolutionDraggedScript> ());
		}
		// The layout is recalculated once, after all entries are added.
		this.horizontalScrollSnap.UpdateLayout ();
	}

	private void updateOrbItemList (bool forceResetDelta)
	{
		foreach (OrbEvolutionDraggedScript oEvolutionDragged in this.orbListGameObject) {
			if (forceResetDelta)
				oEvolutionDragged.resetDelta ();
			oEvolutionDragged.updateCountText ();
		}
	}

	/// <summary>
	/// Sockets are tested in order from 0 to 4, and the first open one whose collider bounds
	/// contain the pointer takes the orb as pending. The inventory is not changed until infusion,
	/// and the socket stays open, so a later drop on it replaces the pending orb.
	/// </summary>
	private void onEndDragged (PointerEventData eventData, OrbData orbData, ItemData itemData)
	{
		if (orbData == null || itemData == null)
			return;
		
		if ((this.orbPlacer [0].gameObject.GetComponent<Collider2D> ().bounds.Contains (eventData.position)) && (this.orbPlacer [0].isCanAttachOrb())) {
			this.orbPlacer [0].setOrbData (orbData);
			this.orbPlacer [0].setIsNewOrb (true);
			MusicMixer.playSfx (MusicData.SFX_ATTACH_ORB, 1f);
		} else if ((this.orbPlacer [1].gameObject.GetComponent<Collider2D> ().bounds.Contains (eventData.position)) && (this.orbPlacer [1].isCanAttachOrb())) {
			this.orbPlacer [1].setOrbData (orbData);
			this.orbPlacer [1].setIsNewOrb (true);
			MusicMixer.playSfx (MusicData.SFX_ATTACH_ORB, 1f);
		} else if ((this.orbPlacer [2].gameObject.GetComponent<Collider2D> ().bounds.Contains (eventData.position)) && (this.orbPlacer [2].isCanAttachOrb())) {
			this.orbPlacer [2].setOrbData (orbData);
			this.orbPlacer [2].setIsNewOrb (true);
			MusicMixer.playSfx (MusicData.SFX_ATTACH_ORB, 1f);
		} else if ((this.orbPlacer [3].gameObject.GetComponent<Collider2D> ().bounds.Contains (eventData.position)) && (this.orbPlacer [3].isCanAttachOrb())) {
			this.orbPlacer [3].setOrbData (orbData);
			this.orbPlacer [3].setIsNewOrb (true);
			MusicMixer.playSfx (MusicData.SFX_ATTACH_ORB, 1f);
		} else if ((this.orbPlacer [4].gameObject.GetComponent<Collider2D> ().bounds.Contains (eventData.position)) && (this.orbPlacer [4].isCanAttachOrb())) {
			this.orbPlacer [4].setOrbData (orbData);
			this.orbPlacer [4].setIsNewOrb (true);
			MusicMixer.playSfx (MusicData.SFX_ATTACH_ORB, 1f);
		}
	}


	public void infuseCharacter ()
	{

		if (this.slotProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}

		if (this.characterProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}

		this.characterProgress.verifyData ();

		CharacterData charData = CharacterData.DATA [this.characterProgress.typeBasicCharacter];


		if (charData == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}

		bool isifNA = false;
		List<OrbData> newOrbList = new List<OrbData> ();
		// Every socket flagged as new contributes its orb. If there are none, the method skips
		// confirmation and goes straight to the evolution check.
		foreach (OrbPlacerInfo orbPlacerInfo in this.orbPlacer) {
			if (orbPlacerInfo.isNewOrb ()) {
				OrbData orbData = orbPlacerInfo.orbData;
				newOrbList.Add (orbData);

				isifNA = true;
			}
		}

		if (isifNA == true) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.YES_NO, SystemManager.getTranslateText ("Evolution.Confirm Infuse"), (isConfirm) => {
				if (isConfirm == true) {
					bool isFailed = false;
					// For each pending orb, one item is taken from the inventory. If attaching
					// fails, the item is given back; a missing item or a failed attach marks the
					// whole infusion as failed, while other orbs still go through.
					foreach (OrbData newOrbData in newOrbList) {
						if (PlayerProgress.currentPlayerProgress.removeItem (OrbData.getItemData (newOrbData.key).key)) {
							bool isResult = this.characterProgress.attachOrb (newOrbData);
							if (!isResult) {
								PlayerProgress.currentPlayerProgress.addItem (OrbData.getItemData (newOrbData.key).key, 1);
								isFailed = true;
							}
						} else
							isFailed = true;
					}

					SaveLoad.Save ();

					// Reloading from the saved character clears the pending flags, because
					// loadCharacter resets every socket.
					this.setSlot (this.slotProgress);
					this.initEvolution (false);
					GameManager.getInstance ().slotManager.refreshUIMonitoring ();

					// Either way the flow continues to evolution; isInfuseDone true silences the
					// "orb not full" message, since a success popup was just shown.
					if (isFailed == true) {
						SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse Failed"), (x) => {
							this.evolutionCharacter (isInfuseDone : false);
						});
					} else {
						MusicMixer.playSfx (MusicData.SFX_ORB_ATTACHED, 1f);
						SystemManager.ShowCover (true, new Color (0, 0, 0, 0f), new Color (0, 0, 0, 0f), 0.5f, 0.1f, 0.1f, null, new Action (() => {
							SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse Success"), (x) => {
								this.evolutionCharacter (isInfuseDone : true);
							});
						}));
					}
				}
			}, null);

		} else {
			this.evolutionCharacter (isInfuseDone : false);
		}
	}

	private void evolutionCharacter (bool isInfuseDone)
	{
		if (this.slotProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}

		if (this.characterProgress == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}

		this.characterProgress.verifyData ();

		CharacterData charData = CharacterData.DATA [this.characterProgress.typeBasicCharacter];

		if (charData == null) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No Data"), null);
			return;
		}
		// Evolution needs at least as many attached orbs as EP thresholds, and canEvolution must
		// also pass, checked after invalid attached orbs are handled.
		this.characterProgress.verifyValidOrbAttacted ();

		if ((this.characterProgress.orbAttached.Length >= charData.EPGap.Length) && this.characterProgress.canEvolution()) {
			SystemManager.ShowPopUp (PopUpMessage.TYPE.YES_NO, SystemManager.getTranslateText ("Evolution.Confirm Evolution"), (isConfirm) => {
				if (isConfirm == true) {

					CharacterEvolutionData ced = CharacterEvolutionData.getData(this.characterProgress.typeBasicCharacter);

					if(ced == null) {
						SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Evolution Failed.No Data Evolution"), null);
						return;
					}

					// The new type is picked from the evolution data using the list of valid
					// attached orb types, and a null result aborts with a popup.
					CharacterData.CHARACTER_TYPE? newType = CharacterEvolutionData.getEvolutionChance(ced, this.characterProgress.getValidOrbTypeList());
					if(newType == null) {
						SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Evolution Failed.No Data Evolution"), null);
						return;
					}


					CharacterProgress newCharacter = new CharacterProgress((int)newType);
					if (newCharacter == null) {
						SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Evolution Failed.New Char Not Found"), null);
						return;
					}

					// The slot gets a new character of the chosen type; the game saves and then
					// reloads slot progress and slot objects.
					this.slotProgress.assignCharacter (newCharacter);

					GameManager.getInstance ().backgroundSceneManager.moveCameraToSlot (this.slotProgress.slotNumber, isSkip: true);
					SaveLoad.Save ();

					GameManager.getInstance ().slotManager.reloadSlotProgress ();
					GameManager.getInstance ().slotManager.reloadSlotCharacterGameObject ();

					MusicMixer.playSfx (MusicData.SFX_EVOLUTION, 1f);
					this.whiteScreen.gameObject.SetActive (true);
					LeanTween.rotate (this.backgroundLightCharScreen.gameObject, new Vector3 (0, 0, 0), 0f);
					// The light spins 3600 degrees (ten turns) over 2.25 s while the white overlay
					// fades in over 1 s.
					LeanTween.rotate (this.backgroundLightCharScreen.gameObject, new Vector3 (0, 0, 3600), 2.25f).setEase(LeanTweenType.easeOutBack);
					LeanTween.value (this.whiteScreen.gameObject, new Color (1, 1, 1, 0f), new Color (1, 1, 1, 1f), 1f).setOnUpdateColor (this.updateColorWhiteScreen).setOnComplete (() => {
						
						// The window reloads for the new character only at full white, so the swap
						// stays hidden.
						this.setSlot (this.slotProgress);
						this.initEvolution (false);
						GameManager.getInstance ().slotManager.refreshUIMonitoring ();
						LeanTween.value (this.whiteScreen.gameObject, new Color (1, 1, 1, 1f), new Color (1, 1, 1, 0f), 1f).setOnUpdateColor (this.updateColorWhiteScreen).setDelay(.25f).setOnComplete (() => {
							// This tween keeps alpha at 0 for 1 s and only serves as a pause
							// before the success popup, whose close resets the spin and hides the
							// overlay.
							LeanTween.value (this.whiteScreen.gameObject, new Color (1, 1, 1, 0f), new Color (1, 1, 1, 0f), 1f).setOnUpdateColor (this.updateColorWhiteScreen).setOnComplete (() => {
								SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Evolution Success"), (x) => {
									LeanTween.rotate (this.backgroundLightCharScreen.gameObject, new Vector3 (0, 0, 0), 0f);
									this.whiteScreen.gameObject.SetActive (false);
								});
							});
						});
					});

				}
			}, null);
		} else {
			// The failure message appears only when no infusion happened before this call.
			if (isInfuseDone == false)
				SystemManager.ShowPopUp (PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText ("Evolution.Infuse/Evolution Failed.No New Orb Or Orb Not Full"), null);
		}
	}

	/// <summary>
	/// Tween colour callbacks write the animated colour straight onto the overlays.
	/// </summary>
	private void updateColorBlackScreen (Color c)
	{
		this.blackScreen.image.color = c;
	}

	private void updateColorWhiteScreen (Color c)
	{
		this.whiteScreen.color = c;
	}
}
