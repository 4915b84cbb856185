/*
 * Text that fades out on Start. When clicked while not tweening, it fades in over 0.5 s, stays for
 * 2 s and fades out again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ExperienceText : MonoBehaviour, IPointerClickHandler {
	
	void Start () {
		LeanTween.alphaText (this.GetComponent<RectTransform>(), 0f, 0.5f);
	}

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData pointerEventData)
	{
		// The isTweening check drops clicks that arrive while a fade on this object is running.
		if (!LeanTween.isTweening (this.GetComponent<RectTransform> ().gameObject)) {
			LeanTween.alphaText (this.GetComponent<RectTransform> (), 1f, 0.5f).setOnComplete (()=>{
				LeanTween.alphaText (this.GetComponent<RectTransform> (), 0f, 0.5f).setDelay(2f);
			});
		}
	}

	#endregion
}
