using System;
using UnityEngine;

/// <summary>
/// The live slime of one slot, on each character prefab. A touch gives gold and EP, each with its
/// own cooldown. Its attributes and EP move on their own, every d*Simulation seconds while it is
/// shown and every d2*Simulation seconds for the time the player was away. At zero health it may
/// die, and GameManager.CharacterOnDie takes over.
/// </summary>
public class CharacterScript : MonoBehaviour {

	// Attributes the simulation moves; the values index CharacterProgress.lastSimulationTime.
	private static readonly AttributeData.ATTRIBUTE_TYPE[] SIMULATED_ATTRIBUTE = {
		AttributeData.ATTRIBUTE_TYPE.HAPPY,
		AttributeData.ATTRIBUTE_TYPE.HUNGRY,
		AttributeData.ATTRIBUTE_TYPE.HYGIENIS,
		AttributeData.ATTRIBUTE_TYPE.HEALTH,
		AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT
	};

	// GOLD is not simulated, so its place in lastSimulationTime keeps when this slime was last
	// simulated at all; the zero-health clock counts the time away from it.
	private static readonly int LAST_SIMULATION_I = (int)AttributeData.ATTRIBUTE_TYPE.GOLD;

	// Both are found in the children (this object included). The ChildCollision's object needs a
	// collider to be touched.
	private BubbleBox bubbleBox;
	private ChildCollision touchCollision;

	private CharacterProgress characterProgress;
	private SlotProgress slotProgress;

	// Seconds before a touch gives gold, or EP, again.
	private float goldTouchCooldown = 0;
	private float epTouchCooldown = 0;

	// Seconds since each attribute last moved, indexed by ATTRIBUTE_TYPE.
	private float[] simulationTimer = new float[AttributeData.DATA.Length];

	// Dying warnings already shown for the current time at zero health.
	private int warningShown = 0;
	// Set once CharacterOnDie has taken over, so it is called once.
	private bool isDead = false;

	void Awake() {
		bubbleBox = GetComponentInChildren<BubbleBox>(true);
		touchCollision = GetComponentInChildren<ChildCollision>(true);
		if (touchCollision != null) {
			touchCollision.TouchDelegate = onTouched;
		}
	}

	/// <summary>
	/// Binds the slime to its saved progress and slot, then catches up the time it was not shown.
	/// Only a new slime's clocks are saved here; otherwise the next change saves.
	/// </summary>
	public void setCharacterProgress(CharacterProgress characterProgress, SlotProgress slotProgress) {
		this.characterProgress = characterProgress;
		this.slotProgress = slotProgress;
		this.isDead = false;
		this.warningShown = 0;

		if (characterProgress == null) {
			return;
		}

		characterProgress.verifyData();
		simulateAwayTime();

		CharacterData cd = getData();
		if (cd.dDie > 0) {
			warningShown = (int)(characterProgress.zeroHealthSeconds / cd.dDie);
		}
	}

	private CharacterData getData() {
		return CharacterData.DATA[characterProgress.typeBasicCharacter];
	}

	/// <summary>
	/// Seconds between two moves of the attribute: d*Simulation while shown, d2*Simulation for
	/// time away.
	/// </summary>
	private static int getSimulationPeriod(CharacterData cd, AttributeData.ATTRIBUTE_TYPE type, bool away) {
		switch (type) {
		case AttributeData.ATTRIBUTE_TYPE.HAPPY:
			return away ? cd.d2HappySimulation : cd.dHappySimulation;
		case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
			return away ? cd.d2HungrySimulation : cd.dHungrySimulation;
		case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
			return away ? cd.d2HygieneSimulation : cd.dHygieneSimulation;
		case AttributeData.ATTRIBUTE_TYPE.HEALTH:
			return away ? cd.d2HealthSimulation : cd.dHealthSimulation;
		case AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT:
			return away ? cd.d2EPSimulation : cd.dEPSimulation;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Stars of one move, for HelperTamagoSlime.getRandomPoint. -1 takes 1 to 5 points away.
	/// </summary>
	private static int getSimulationPoint(CharacterData cd, AttributeData.ATTRIBUTE_TYPE type) {
		switch (type) {
		case AttributeData.ATTRIBUTE_TYPE.HAPPY:
			return cd.pointDHappySimulation;
		case AttributeData.ATTRIBUTE_TYPE.HUNGRY:
			return cd.pointDHungrySimulation;
		case AttributeData.ATTRIBUTE_TYPE.HYGIENIS:
			return cd.pointDhygieneSimulation;
		case AttributeData.ATTRIBUTE_TYPE.HEALTH:
			return cd.pointDHealthSimulation;
		case AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT:
			return cd.pointDEPSimulation;
		default:
			return 0;
		}
	}

	private void stepSimulation(AttributeData.ATTRIBUTE_TYPE type) {
		characterProgress.addAttribute(type, HelperTamagoSlime.getRandomPoint(getSimulationPoint(getData(), type)));
	}

	/// <summary>
	/// Applies one d2 move per whole d2 period since each attribute last moved. What is left of a
	/// period carries on as the timer while shown. The time spent at zero health while away is
	/// added to zeroHealthSeconds.
	/// </summary>
	private void simulateAwayTime() {
		DateTime now = DateTime.Now;

		// A slime never simulated before starts its clocks now, and they are saved.
		if (characterProgress.lastSimulationTime == null || characterProgress.lastSimulationTime.Length != AttributeData.DATA.Length) {
			characterProgress.lastSimulationTime = new DateTime[AttributeData.DATA.Length];
			for (int i = 0; i < characterProgress.lastSimulationTime.Length; i++) {
				characterProgress.lastSimulationTime[i] = now;
				simulationTimer[i] = 0;
			}
			SaveLoad.Save();
			return;
		}

		CharacterData cd = getData();
		DateTime lastSimulation = characterProgress.lastSimulationTime[LAST_SIMULATION_I];
		if (lastSimulation > now) {
			lastSimulation = now;
		}

		// From when health has been zero in the time away; null while above zero.
		DateTime? zeroHealthFrom = characterProgress.currentAttributeHealth <= 0 ? (DateTime?)lastSimulation : null;

		foreach (AttributeData.ATTRIBUTE_TYPE type in SIMULATED_ATTRIBUTE) {
			int i = (int)type;
			DateTime last = characterProgress.lastSimulationTime[i];
			// A clock set in the future (the device time moved back) restarts now.
			if (last > now) {
				last = now;
			}

			int period = getSimulationPeriod(cd, type, true);
			if (period > 0) {
				int steps = (int)Math.Floor((now - last).TotalSeconds / period);
				for (int k = 0; k < steps; k++) {
					stepSimulation(type);
					if (type == AttributeData.ATTRIBUTE_TYPE.HEALTH) {
						if (characterProgress.currentAttributeHealth > 0) {
							zeroHealthFrom = null;
							characterProgress.zeroHealthSeconds = 0;
						} else if (zeroHealthFrom == null) {
							zeroHealthFrom = last.AddSeconds((double)(k + 1) * period);
						}
					}
				}
				last = last.AddSeconds((double)steps * period);
			}

			characterProgress.lastSimulationTime[i] = last;
			simulationTimer[i] = (float)(now - last).TotalSeconds;
		}

		if (zeroHealthFrom != null) {
			characterProgress.zeroHealthSeconds += (float)(now - zeroHealthFrom.Value).TotalSeconds;
		}
		characterProgress.lastSimulationTime[LAST_SIMULATION_I] = now;
	}

	void Update() {
		if (characterProgress == null || isDead) {
			return;
		}

		float dt = Time.deltaTime;
		goldTouchCooldown -= dt;
		epTouchCooldown -= dt;

		// The simulation while shown.
		CharacterData cd = getData();
		DateTime now = DateTime.Now;
		CharacterStatusData.CHARACTER_STATUS statusBefore = CharacterStatusData.getStatus(characterProgress);
		bool changed = false;
		foreach (AttributeData.ATTRIBUTE_TYPE type in SIMULATED_ATTRIBUTE) {
			int i = (int)type;
			int period = getSimulationPeriod(cd, type, false);
			if (period <= 0) {
				continue;
			}

			simulationTimer[i] += dt;
			// One move a frame at most; a long frame catches up over the next frames.
			if (simulationTimer[i] >= period) {
				simulationTimer[i] -= period;
				stepSimulation(type);
				changed = true;
			}
			characterProgress.lastSimulationTime[i] = now.AddSeconds(-simulationTimer[i]);
		}
		characterProgress.lastSimulationTime[LAST_SIMULATION_I] = now;

		if (changed) {
			SaveLoad.Save();
			refreshUI();
			if (CharacterStatusData.getStatus(characterProgress) != statusBefore) {
				showStatus();
			}
		}

		checkDie(cd, dt);
	}

	/// <summary>
	/// A slime with warningDie below 0 or no dDie never dies (level 0). Otherwise, at zero health it
	/// is warned (its bubble shows) after every dDie seconds, warningDie times, and dies after
	/// (warningDie + 1) * dDie seconds at zero health. Any health above zero resets this.
	/// </summary>
	private void checkDie(CharacterData cd, float dt) {
		if (cd.warningDie < 0 || cd.dDie <= 0 || characterProgress.currentAttributeHealth > 0) {
			characterProgress.zeroHealthSeconds = 0;
			warningShown = 0;
			return;
		}

		characterProgress.zeroHealthSeconds += dt;
		int warnings = (int)(characterProgress.zeroHealthSeconds / cd.dDie);

		if (warnings > cd.warningDie) {
			die();
		} else if (warnings > warningShown) {
			warningShown = warnings;
			showStatus();
		}
	}

	/// <summary>
	/// GameManager.CharacterOnDie empties the slot (reloading the slimes, which removes this one)
	/// or, with insurance, revives the slime in place; a revived slime carries on.
	/// </summary>
	private void die() {
		isDead = true;
		CharacterProgress cp = characterProgress;
		SlotProgress sp = slotProgress;
		cp.zeroHealthSeconds = 0;

		GameManager.getInstance().CharacterOnDie(cp, sp);

		if (sp != null && sp.characterProgress == cp) {
			isDead = false;
			warningShown = 0;
			refreshUI();
		}
	}

	/// <summary>
	/// Touch delegate of the ChildCollision. Gold and EP each come when their cooldown
	/// (dGoldPerTouch, dEPPerTouch seconds) is over, rGoldPerTouch and rEPPerTouch stars of points,
	/// and float up as BonusObjects. The bubble shows the slime's status.
	/// </summary>
	private void onTouched(GameObject touchedObject) {
		if (characterProgress == null || isDead) {
			return;
		}

		CharacterData cd = getData();
		bool gave = false;

		if (goldTouchCooldown <= 0) {
			int gold = HelperTamagoSlime.getRandomPoint(cd.rGoldPerTouch);
			if (gold > 0) {
				PlayerProgress.currentPlayerProgress.addCurrencyValue(CurrencyData.CURRENCY_TYPE.GOLD, gold);
				BonusObject.Create(transform.position, AttributeData.ATTRIBUTE_TYPE.GOLD, "+" + gold);
				MusicMixer.playSfx(MusicData.SFX_OBTAIN_GOLD);
				goldTouchCooldown = cd.dGoldPerTouch;
				gave = true;
			}
		}

		if (epTouchCooldown <= 0) {
			int before = characterProgress.currentEP;
			int ep = characterProgress.addAttribute(AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT, HelperTamagoSlime.getRandomPoint(cd.rEPPerTouch)) - before;
			// Full EP gives nothing, and the cooldown does not start.
			if (ep > 0) {
				BonusObject.Create(transform.position + new Vector3(0, 0.6f, 0), AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT, "+" + ep);
				MusicMixer.playSfx(MusicData.SFX_OBTAIN_EP);
				epTouchCooldown = cd.dEPPerTouch;
				gave = true;
			}
		}

		if (gave) {
			SaveLoad.Save();
			refreshUI();
		}
		showStatus();
	}

	/// <summary>
	/// Uses one of the item from the inventory on this slime: each attribute and EP moves by
	/// getRandomPoint of the item's stars (rAtt*, rEP), within 0..max. An item not meant for the
	/// slime's gender, or none in stock, is not used.
	/// </summary>
	public void giveItem(int itemKey) {
		if (characterProgress == null || isDead || !ItemData.DATA.ContainsKey(itemKey)) {
			return;
		}

		ItemData itemData = ItemData.DATA[itemKey];
		CharacterData cd = getData();

		if (Array.IndexOf(itemData.gender, cd.gender) < 0) {
			SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format("{0} can't use {1}.", characterProgress.name, itemData.name));
			return;
		}

		if (!PlayerProgress.currentPlayerProgress.removeItem(itemKey)) {
			return;
		}

		// The changes float up one above the other.
		float offsetY = 0;
		offsetY = giveItemAttribute(AttributeData.ATTRIBUTE_TYPE.HAPPY, itemData.rAttHappy, offsetY);
		offsetY = giveItemAttribute(AttributeData.ATTRIBUTE_TYPE.HUNGRY, itemData.rAttHungry, offsetY);
		offsetY = giveItemAttribute(AttributeData.ATTRIBUTE_TYPE.HYGIENIS, itemData.rAttHygiene, offsetY);
		offsetY = giveItemAttribute(AttributeData.ATTRIBUTE_TYPE.HEALTH, itemData.rAttHealth, offsetY);
		offsetY = giveItemAttribute(AttributeData.ATTRIBUTE_TYPE.EVOLUTION_POINT, itemData.rEP, offsetY);

		MusicMixer.playSfx(MusicData.SFX_GIVE_ITEM);
		SaveLoad.Save();
		refreshUI();
		showStatus();
	}

	/// <summary>
	/// Returns the height for the next BonusObject; a change of 0 shows nothing.
	/// </summary>
	private float giveItemAttribute(AttributeData.ATTRIBUTE_TYPE type, int stars, float offsetY) {
		int before = characterProgress.getAttribute(type);
		int change = characterProgress.addAttribute(type, HelperTamagoSlime.getRandomPoint(stars)) - before;
		if (change == 0) {
			return offsetY;
		}

		BonusObject.Create(transform.position + new Vector3(0, offsetY, 0), type, (change > 0 ? "+" : string.Empty) + change);
		return offsetY + 0.6f;
	}

	/// <summary>
	/// The bubble shows the emoticon of the slime's status; NORMAL shows nothing.
	/// </summary>
	private void showStatus() {
		if (bubbleBox == null) {
			return;
		}
		bubbleBox.ShowEmo(bubbleBox.StatusToEmo(CharacterStatusData.getStatus(characterProgress)));
	}

	/// <summary>
	/// The gold text, and the monitoring bars when this slot is the one monitored.
	/// </summary>
	private void refreshUI() {
		GameManager gameManager = GameManager.getInstance();
		if (gameManager == null) {
			return;
		}

		gameManager.uiManager.setGoldText(PlayerProgress.currentPlayerProgress.currentGold);
		if (slotProgress != null && slotProgress.slotNumber == PlayerProgress.currentPlayerProgress.activeSlotMonitoring) {
			gameManager.slotManager.refreshUIMonitoring();
		}
	}
}
