/*
 * An orb socket that keeps its orbData and shows that orb's sprite under prefabOrbPlacer.
 * canAttachOrb mirrors the Button's interactable state, and newOrb marks an orb waiting to be
 * infused. Clicking a filled socket shows the item's description popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrbPlacerInfo : MonoBehaviour {
	public OrbData orbData;
	public GameObject prefabOrbPlacer;
	private bool canAttachOrb = false;
	private bool newOrb = false;

	public void setOrbData (OrbData orbData)
	{
		this.orbData = orbData;
		// Existing children are always removed. A null orb also clears the pending flag, while a
		// non-null orb leaves that flag for the caller to set.
		foreach (Transform transform in prefabOrbPlacer.transform) {
			UnityEngine.Object.Destroy (transform.gameObject);
		}

		if (this.orbData == null) {
			this.setIsNewOrb(false);
			return;
		}

		ItemData itemData = OrbData.getItemData (orbData.key);

		GameObject goItemDummy = UnityEngine.Object.Instantiate (PoolObjectUtil.createObject(itemData.sSpritePrefab)) as GameObject;
		// SetParent keeps the world transform by default, so local scale is reset to 1 afterward.
		goItemDummy.transform.SetParent (this.prefabOrbPlacer.transform);
		goItemDummy.transform.localScale = new Vector3 (1, 1, 1);

	}

	public void setCanAttachOrb (bool f)
	{
		this.canAttachOrb = f;
		if (f == true) {
			this.GetComponent<Button>().interactable = true;
		} else {
			this.GetComponent<Button>().interactable = false;
		}
	}

	public bool isCanAttachOrb ()
	{
		return this.canAttachOrb;
	}

	public void setIsNewOrb (bool f)
	{
		this.newOrb = f;
	}

	public bool isNewOrb ()
	{
		return this.newOrb;
	}

	public void onClick ()
	{
		if (this.orbData != null) {
			ItemData itemData = OrbData.getItemData (this.orbData.key);
			if (itemData != null) {
				// The popup receives the item's sprite prefab paired with an empty string.
				HStringString hStrDes = new HStringString (itemData.sSpritePrefab, string.Empty);
				SystemManager.ShowSingleBonusPopUp (false, SystemManager.getTranslateText (itemData.descriptionKey), hStrDes, null);
			}
		}
	}
}
