/*
 * Closes every menu panel through the linked UIMenuScript when this object receives a pointer
 * click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Clicked script.
/// </summary>
public class UIMenuPanelBlackScript : MonoBehaviour, IPointerClickHandler
{
	public UIMenuScript uiMenuScript;

	#region IPointerClickHandler implementation

	void IPointerClickHandler.OnPointerClick (PointerEventData eventData)
	{
		uiMenuScript.disposeAllPanel ();
	}

	#endregion
}
