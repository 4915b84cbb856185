/*
 * Forwards pointer clicks on this UI object to the one IBlackScreenOnClick listener set through
 * setCallback. Clicks that arrive before a listener is set do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlackScreenOnClick : MonoBehaviour, IPointerClickHandler {

	public UIMenuScript uiMenuScript;


	IBlackScreenOnClick callback;

	/// <summary>
	/// Replaces any earlier listener, because only one is kept.
	/// </summary>
	public void setCallback(IBlackScreenOnClick callback) {
		this.callback = callback;
	}

	#region IPointerClickHandler implementation
	public void OnPointerClick (PointerEventData eventData)
	{
		if (this.callback != null)
			this.callback.BlackScreenOnClick ();
	}
	#endregion

	public interface IBlackScreenOnClick {
		void BlackScreenOnClick();
	}

}
