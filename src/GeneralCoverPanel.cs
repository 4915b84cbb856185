/*
 * Full-panel colour transition. StartCover tweens the image from cFrom to cTo over transitionBegin
 * seconds, then calls onDelay. After waiting transitionDelay seconds, it tweens back over
 * transitionEnd seconds, destroys its own GameObject and calls onEnd. setData must come before
 * StartCover, because the colours and durations are read when the tweens are built.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralCoverPanel : MonoBehaviour {

	public static string sPrefab = "Prefabs/UI/GeneralCoverPanel";

	public Image panel;

	System.Action onDelay;
	System.Action onEnd;


	Color cFrom = new Color(1, 1, 1, 0);
	Color cTo = new Color(1, 1, 1, 1);
	float transitionDelay = 1;
	float transitionBegin = 1;
	float transitionEnd = 1;

	void Awake() {
		// Starts fully transparent so nothing shows before StartCover.
		panel.color = new Color (0, 0, 0, 0);
	}

	void updatePanelColor(Color c) {
		panel.color = c;
	}
	public void setOnDelay(System.Action _sa) {
		this.onDelay = _sa;
	}
	public void setOnEnd(System.Action _sa) {
		this.onEnd = _sa;
	}
	public void setData(Color _cFrom, Color _cTo, float _tDelay = 1, float _tBegin = 1, float _tEnd = 1) {
		this.cFrom = _cFrom;
		this.cTo = _cTo;
		this.transitionDelay = _tDelay;
		this.transitionBegin = _tBegin;
		this.transitionEnd = _tEnd;
	}
	public void StartCover() {
		this.gameObject.SetActive (true);
		// onDelay runs while the panel is at cTo, so work hidden behind the cover belongs there.
		LeanTween.value (panel.gameObject, new Color(cFrom.r, cFrom.g, cFrom.b, cFrom.a), new Color(cTo.r, cTo.g, cTo.b, cTo.a), transitionBegin).setOnUpdateColor (updatePanelColor).setOnComplete(()=>{
			if(this.onDelay != null)
				onDelay();
			LeanTween.value (panel.gameObject, new Color(cTo.r, cTo.g, cTo.b, cTo.a), new Color(cFrom.r, cFrom.g, cFrom.b, cFrom.a), transitionEnd).setOnUpdateColor (updatePanelColor).setDelay (transitionDelay).setOnComplete(()=>{
				this.gameObject.SetActive(false);
				// Unity destroys the object at the end of the frame, so onEnd still runs after
				// this call.
				Destroy(this.gameObject);
				if(this.onEnd != null)
					onEnd();
			});
		});
	}
}
