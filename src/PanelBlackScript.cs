/*
 * A full-screen image that forwards pointer clicks to one callback set through setOnClick; the
 * evolution window uses it to close itself and tweens its image colour.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelBlackScript : MonoBehaviour,IPointerClickHandler {
	public Image image;
	private Action onClick;

	public void setOnClick (Action onClick)
	{
		this.onClick = onClick;
	}

	void IPointerClickHandler.OnPointerClick (PointerEventData eventData)
	{
		if (this.onClick != null) {
			this.onClick.Invoke ();
		}
	}

	private void Start ()
	{
		
	}

	private void Update ()
	{
		// The field is reassigned from this object's Image every frame.
		this.image = GetComponent<Image> ();
	}
}
