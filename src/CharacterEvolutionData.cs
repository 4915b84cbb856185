/*
 * Holds a fixed table of evolution rules keyed by an integer and rolls a weighted random evolution
 * target from it. The static constructor builds every record before DATA is published, and getData
 * looks a record up by key. getEvolutionChance turns one record into a flat list of absolute
 * weights drawn from three sources: the default list, the random list and one list per assigned
 * orb. Within each source the weights are rescaled so the whole source adds up to its own max
 * chance, and one cumulative draw over the combined list picks the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterEvolutionData {
	/// <summary>
	/// Filled once by the static constructor with keys 0 to 5, and each record's key field equals
	/// its dictionary key.
	/// </summary>
	public static readonly Dictionary<int, CharacterEvolutionData> DATA;

	public int key;

	/// <summary>
	/// Total weight that the default list shares out among its entries, whatever their individual
	/// ratios add up to; the constructor sets it to 0 when the list is empty.
	/// </summary>
	public float defaultEvolutionMaxChance = 10.0f;
	public CharacterRatioEvolution[] defaultEvolutionList;

	/// <summary>
	/// Same role as defaultEvolutionMaxChance, but for randomEvolutionList.
	/// </summary>
	public float randomEvolutionMaxChance = 10.0f;
	public CharacterRatioEvolution[] randomEvolutionList;

	/// <summary>
	/// Only orbs that appear in the caller's currentAssignedOrb list and also have an entry here
	/// add candidates.
	/// </summary>
	public Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution> orbEffectEvolutionList;

	/// <summary>
	/// A target character type with a relative weight, default 100. getEvolutionChance also uses it
	/// to carry the computed absolute chance of each candidate.
	/// </summary>
	public class CharacterRatioEvolution {
		public CharacterData.CHARACTER_TYPE characterType;
		/// <summary>
		/// Only its size relative to the other entries in the same list matters. Entries at 0 or
		/// below are dropped before the share-out.
		/// </summary>
		public float ratioChance = 100f;

		public CharacterRatioEvolution(CharacterData.CHARACTER_TYPE characterType) : this(characterType, 100) {
		}

		public CharacterRatioEvolution(CharacterData.CHARACTER_TYPE characterType, float ratioChance) {
			this.characterType = characterType;
			this.ratioChance = ratioChance;
		}
	}

	/// <summary>
	/// Evolution rule for one orb type. Its ratioChance, default 16, is the total weight its list
	/// shares out before the orb's own percentage scales it.
	/// </summary>
	public class CharacterOrbEffectEvolution {
		public CharacterRatioEvolution[] characterRatioEvolutionList;
		public float ratioChance = 16f;

		public CharacterOrbEffectEvolution(CharacterRatioEvolution[] characterRatioEvolutionList) : this(characterRatioEvolutionList, 16) {
		}

		public CharacterOrbEffectEvolution(CharacterRatioEvolution[] characterRatioEvolutionList, float ratioChance) {
			this.characterRatioEvolutionList = characterRatioEvolutionList;
			// A null list becomes an empty array, so the foreach over it in getEvolutionChance
			// never meets null.
			if (this.characterRatioEvolutionList == null) this.characterRatioEvolutionList = new CharacterRatioEvolution[0];

			this.ratioChance = ratioChance;
		}
	}

	/// <summary>
	/// Turns null arguments into empty collections, so getEvolutionChance can read Length and call
	/// TryGetValue with no null checks.
	/// </summary>
	public CharacterEvolutionData(int key, CharacterRatioEvolution[] defaultEvolutionList, float defaultEvolutionMaxChance, CharacterRatioEvolution[] randomEvolutionList, float randomEvolutionMaxChance, Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution> orbEffectEvolutionList) {
		this.key = key;
		this.defaultEvolutionList = defaultEvolutionList;
		if (this.defaultEvolutionList == null) this.defaultEvolutionList = new CharacterRatioEvolution[0];
		this.defaultEvolutionMaxChance = defaultEvolutionMaxChance;
		// An empty list gets max chance 0, so that source adds nothing even if a positive value
		// was passed.
		if (this.defaultEvolutionList.Length == 0) this.defaultEvolutionMaxChance = 0f;

		this.randomEvolutionList = randomEvolutionList;
		if (this.randomEvolutionList == null) this.randomEvolutionList = new CharacterRatioEvolution[0];
		this.randomEvolutionMaxChance = randomEvolutionMaxChance;
		if (this.randomEvolutionList.Length == 0) this.randomEvolutionMaxChance = 0f;

		this.orbEffectEvolutionList = orbEffectEvolutionList;
		if (this.orbEffectEvolutionList == null) this.orbEffectEvolutionList = new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>();
	}

	/// <summary>
	/// The dictionary indexer throws on a missing key. The catch logs that and returns null, so
	/// callers must check for null.
	/// </summary>
	public static CharacterEvolutionData getData(int key) {
		CharacterEvolutionData data = null;
		try {
			data = DATA[key];
		} catch (System.Exception) {
			Debug.Log("CharacterEvolutionData not found!");
		}
		return data;
	}

	/// <summary>
	/// Returns a weighted random target type, or null when no source yields a positive weight. Both
	/// arguments are dereferenced directly and must not be null.
	/// </summary>
	public static CharacterData.CHARACTER_TYPE? getEvolutionChance(CharacterEvolutionData originalCharacterEvolutionData, List<OrbData.ORB_TYPE> currentAssignedOrb) {

		List<CharacterRatioEvolution> characterEvolutions = new List<CharacterRatioEvolution>();

		// Default
		if (originalCharacterEvolutionData.defaultEvolutionList.Length > 0 && originalCharacterEvolutionData.defaultEvolutionMaxChance > 0) {

			// Dropping entries with no positive ratio keeps them out of the total, so they take no
			// share and add no zero-weight candidates.
			List<CharacterRatioEvolution> clearEvolutionList = new List<CharacterRatioEvolution>();
			foreach (var item in originalCharacterEvolutionData.defaultEvolutionList) {
				if (item.ratioChance > 0) clearEvolutionList.Add(item);
			}

			if (clearEvolutionList.Count > 0) {

				float totalChance = 0;
				foreach (CharacterRatioEvolution item in clearEvolutionList) {
					totalChance += item.ratioChance;
				}

				foreach (CharacterRatioEvolution item in clearEvolutionList) {
					// For record 0, the single default entry has ratio 100 of a total 100, so its
					// chance is 10 * (100 / 100) = 10.
					var chance = originalCharacterEvolutionData.defaultEvolutionMaxChance * (item.ratioChance / totalChance);
					characterEvolutions.Add(new CharacterRatioEvolution(item.characterType, chance));
				}
			}

		}

		// Random
		if (originalCharacterEvolutionData.randomEvolutionList.Length > 0 && originalCharacterEvolutionData.randomEvolutionMaxChance > 0) {

			List<CharacterRatioEvolution> clearEvolutionList = new List<CharacterRatioEvolution>();
			foreach (var item in originalCharacterEvolutionData.randomEvolutionList) {
				if (item.ratioChance > 0) clearEvolutionList.Add(item);
			}

			if (clearEvolutionList.Count > 0) {

				float totalChance = 0;
				foreach (CharacterRatioEvolution item in clearEvolutionList) {
					totalChance += item.ratioChance;
				}

				foreach (CharacterRatioEvolution item in clearEvolutionList) {
					// For record 0, three entries at 100 give a total of 300, so each gets 10 *
					// (100 / 300), about 3.33, and the source adds up to 10.
					var chance = originalCharacterEvolutionData.randomEvolutionMaxChance * (item.ratioChance / totalChance);
					characterEvolutions.Add(new CharacterRatioEvolution(item.characterType, chance));
				}
			}
		}

		// Orb Effect
		if (currentAssignedOrb.Count > 0) {
			// Each list element is handled on its own. An orb listed twice adds its candidates
			// twice, which doubles its weight.
			for (int i = 0; i < currentAssignedOrb.Count; i++) {
				CharacterOrbEffectEvolution evolution;
				bool valid = originalCharacterEvolutionData.orbEffectEvolutionList.TryGetValue(currentAssignedOrb[i], out evolution);
				// orbData supplies ratioAffectOrb, a percentage that scales this orb's whole
				// contribution.
				var orbData = OrbData.DATA[(int)currentAssignedOrb[i]];
				// Skips orbs with no rule, a null rule, no orb data or a non-positive rule chance.
				if (valid && evolution != null && orbData != null && evolution.ratioChance > 0 && evolution.ratioChance > 0) {

					List<CharacterRatioEvolution> clearEvolutionList = new List<CharacterRatioEvolution>();
					foreach (var item in evolution.characterRatioEvolutionList) {
						if (item.ratioChance > 0) clearEvolutionList.Add(item);
					}

					if (clearEvolutionList.Count > 0) {

						float totalChance = 0;
						foreach (CharacterRatioEvolution item in clearEvolutionList) {
							totalChance += item.ratioChance;
						}

						foreach (CharacterRatioEvolution item in clearEvolutionList) {
							// The orb's share is rescaled to its rule chance and then multiplied
							// by the percentage. ELF_COMMON in record 0 has one entry at 100 and
							// rule chance 16, so with a ratioAffectOrb of 50 its candidate weighs
							// 16 * 1 * 0.5 = 8.
							var chance = evolution.ratioChance * (item.ratioChance / totalChance) * (orbData.ratioAffectOrb / 100f);
							characterEvolutions.Add(new CharacterRatioEvolution(item.characterType, chance));
						}
					}
				}

			}
		}

		// Candidates from different sources are not merged by type. A type that appears in several
		// sources ends up with the sum of its entries' weights.
		if (characterEvolutions.Count > 0) {

			Debug.Log("Possible EVO: " + characterEvolutions.Count + " EVO" );
			foreach (var item in characterEvolutions) {
				Debug.Log(item.characterType + ": " + item.ratioChance);
			}

			// For record 0 with no orbs assigned, the total is 10 + 3 * 3.33 = 20.
			float totalAllChance = 0;
			foreach (CharacterRatioEvolution item in characterEvolutions) {
				totalAllChance += item.ratioChance;
			}

			if (totalAllChance > 0) {
				// With a float maximum this is Unity's float overload, which can return either end
				// of the range, 0 or totalAllChance.
				float randomChance = UnityEngine.Random.Range(0, totalAllChance);

				float chanceTemp = 0;
				Debug.Log(randomChance + " " + totalAllChance);
				foreach (CharacterRatioEvolution item in characterEvolutions) {
					chanceTemp += item.ratioChance;
					// Walks the cumulative sum in list order, and <= sends a draw that lands
					// exactly on a boundary to the earlier entry. For the record 0 list [ELF 10,
					// ELF 3.33, FAIRY 3.33, ORC 3.33], a draw of 12 passes 10, stops at 13.33 and
					// returns ELF, which wins 13.33 of 20 overall.
					if (randomChance <= chanceTemp) {
						return item.characterType;
					}
				}
			}
		}

		// Reached when no candidates were gathered or their total weight is not positive.
		return null;

	}

	/// <summary>
	/// Builds six records. Keys 0 to 2 target CT_1 types and keys 3 to 5 target CT_2 types. In each
	/// record the default list holds one type, while the random list and the three orb rules cover
	/// the elf, fairy and orc types of that tier. Every entry uses the default ratio 100 and every
	/// orb rule the default 16.
	/// </summary>
	static CharacterEvolutionData() {
		Dictionary<int, CharacterEvolutionData> database = new Dictionary<int, CharacterEvolutionData>();

		// Record 0 defaults to the CT_1 elf type, so that type gets both the whole default share
		// and one third of the random share.
		database.Add(
			0,
			new CharacterEvolutionData(
				0,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// Record 1 differs from record 0 only in its default target, the CT_1 fairy type.
		database.Add(
			1,
			new CharacterEvolutionData(
				1,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// Record 2 defaults to the CT_1 orc type.
		database.Add(
			2,
			new CharacterEvolutionData(
				2,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_1_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// Record 3 repeats record 0's layout for the CT_2 tier, with the elf type as its default.
		database.Add(
			3,
			new CharacterEvolutionData(
				3,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// Record 4 defaults to the CT_2 fairy type.
		database.Add(
			4,
			new CharacterEvolutionData(
				4,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// Record 5 defaults to the CT_2 orc type.
		database.Add(
			5,
			new CharacterEvolutionData(
				5,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
				},
				10,
				new CharacterRatioEvolution[] {
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
					new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
				},
				10,
				new Dictionary<OrbData.ORB_TYPE, CharacterOrbEffectEvolution>() {
					{ OrbData.ORB_TYPE.ELF_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ELF_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.FAIRY_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_FAIRY_H_COMMON),
						}
					) },
					{ OrbData.ORB_TYPE.ORC_COMMON, new CharacterOrbEffectEvolution( new CharacterRatioEvolution[] {
							new CharacterRatioEvolution(CharacterData.CHARACTER_TYPE.CT_2_ORC_H_COMMON),
						}
					) },
				}
			)
		);

		// DATA is set only after every Add succeeds. A duplicate key would throw inside this
		// static constructor, and after that any use of the type throws
		// TypeInitializationException.
		DATA = database;
	}
}
