/*
 * A static table of orb definitions keyed by integer orb type, built once in the static
 * constructor with three entries, each with ratio 100. Helpers convert between orb keys and item
 * keys through HelperTamagoSlime. Only getOrbData(int) tolerates a missing key; the other lookups
 * index the dictionaries directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrbData {
	public static readonly Dictionary<int, OrbData> DATA;

	public ORB_TYPE key;

	public float ratioAffectOrb = 100f;

	public OrbData(ORB_TYPE key, float ratioAffectOrb)
	{
		this.key = key;
		this.ratioAffectOrb = ratioAffectOrb;
	}

	public static ItemData getItemData (ORB_TYPE orbKey)
	{
		return ItemData.DATA [HelperTamagoSlime.convertOrbKeyToItemKey ((int)orbKey)];
	}

	public static OrbData getOrbData (ItemData.ITEM_TYPE itemKey)
	{
		return DATA [HelperTamagoSlime.convertItemKeyToOrbKey ((int)itemKey)];
	}

	/// <summary>
	/// Any exception from the lookup is logged and turned into a null result.
	/// </summary>
	public static OrbData getOrbData (int orbKey)
	{
		OrbData orbData = null;
		try {
			orbData = DATA [orbKey];
		} catch (System.Exception) {
			Debug.Log ("Orb not found!");
		}
		return orbData;
	}

	public enum ORB_TYPE {
		ELF_COMMON = 0,
		FAIRY_COMMON,
		ORC_COMMON
	}

	static OrbData ()
	{
		Dictionary<int, OrbData> dictionary = new Dictionary<int, OrbData>();
		{
			dictionary.Add ((int)ORB_TYPE.ELF_COMMON, new OrbData(ORB_TYPE.ELF_COMMON, 100f));
		}

		{
			dictionary.Add ((int)ORB_TYPE.FAIRY_COMMON, new OrbData(ORB_TYPE.FAIRY_COMMON, 100f));
		}

		{
			dictionary.Add ((int)ORB_TYPE.ORC_COMMON, new OrbData(ORB_TYPE.ORC_COMMON, 100f));
		}
		DATA = dictionary;
	}

}
