/*
 * A list entry that shows an orb's item sprite and a count. Dragging spawns a separate icon object
 * that follows the pointer and is destroyed on release, and release then passes the pointer data,
 * orb and item to the callback. The count shown is the inventory count plus deltaCount, while
 * dragging is allowed only when the inventory count itself is positive.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OrbEvolutionDraggedScript : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {
	public static string itemDummySPrefab = "Prefabs/Evolution/OrbItemSelectDisplay";
	public static string itemDummyDraggedSPrefab = "Prefabs/Evolution/OrbItemDragged";

	public static string orbDummyPlacerSPrefab = "Prefabs/Evolution/OrbInPlacer";

	private GameObject itemBeingDragged;
	private Vector3 startPosition;
	private Transform startParent;

	private OrbData orbData;
	private ItemData itemData;

	private Action<PointerEventData, OrbData, ItemData> onDraggedEnd;
	private bool dragable;
	private int deltaCount;

	public void setOnDraggedEnd (Action<PointerEventData, OrbData, ItemData> _action)
	{
		this.onDraggedEnd = _action;
	}

	public void setOrbData (OrbData _orbData)
	{
		this.orbData = _orbData;
		this.resetDelta ();

		// If no item matches, the name, sprite and count text keep their previous values.
		this.itemData = ItemData.DATA[HelperTamagoSlime.convertOrbKeyToItemKey((int)_orbData.key)];
		if (this.itemData == null)
			return;
		
		base.gameObject.name = this.itemData.name;
		base.GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(this.itemData.sSpritePrefab);
		this.updateCountText();
	}

	public void updateCountText ()
	{
		int itemCount = 0;
		try {
			itemCount = PlayerProgress.currentPlayerProgress.inventory [this.itemData.key];
		} catch (Exception) {
			Debug.Log ("Error while getting Invetory");
		}
		// With 3 in the inventory and a delta of -1, the text reads "2x"; a failed inventory read
		// counts as 0 and disables dragging.
		base.transform.Find("CountText").GetComponent<Text>().text = (itemCount + this.deltaCount) + "x";
		if (itemCount > 0) {
			this.dragable = true;
		} else {
			this.dragable = false;
		}

	}

	public void minusOneDelta ()
	{
		this.deltaCount--;
	}

	public void plusOneDelta ()
	{
		this.deltaCount++;
	}

	public void resetDelta ()
	{
		this.deltaCount = 0;

	}

	/// <summary>
	/// Any leftover dragged object is destroyed first. When dragging is not allowed, no object is
	/// created, so OnDrag and OnEndDrag do nothing and no callback fires.
	/// </summary>
	public void OnBeginDrag (PointerEventData eventData)
	{
		if (this.itemBeingDragged != null) {
			UnityEngine.Object.Destroy (this.itemBeingDragged);
			this.itemBeingDragged = null;
		}

		if (this.dragable) {
			this.itemBeingDragged = UnityEngine.Object.Instantiate (PoolObjectUtil.createObject (itemDummyDraggedSPrefab)) as GameObject;
			this.itemBeingDragged.name = base.gameObject.name + " Dragged";
			this.itemBeingDragged.transform.Find("ItemDraggedIcon").GetComponent<Image>().sprite = base.gameObject.GetComponent<Image>().sprite;

			this.startPosition = this.itemBeingDragged.transform.Find("ItemDraggedIcon").transform.position;
			this.startParent = this.itemBeingDragged.transform.Find("ItemDraggedIcon").transform.parent;
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (this.itemBeingDragged != null) {
			// Only the icon child follows the pointer, not the dragged root object.
			this.itemBeingDragged.transform.transform.Find("ItemDraggedIcon").transform.position = eventData.position;
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (this.itemBeingDragged != null) {
			UnityEngine.Object.Destroy (this.itemBeingDragged);
			this.itemBeingDragged = null;
			// The drop callback runs only for drags that actually created an object.
			this.checkDraggedEnd (eventData);
		}

	}

	private void checkDraggedEnd (PointerEventData eventData)
	{
		if (this.onDraggedEnd != null) {
			this.onDraggedEnd.Invoke (eventData, this.orbData, this.itemData);
		}
	}
}
