/*
 * Donation popup. On Start it plays a popup sound, grows the panel from zero scale, fades the
 * backdrop to 190/255 (about 75%) black, and registers itself for backdrop clicks. The two buttons
 * forward to purchase calls on the IAP manager. A backdrop click reverses both animations over 0.4
 * s and then destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Donate : MonoBehaviour, BlackScreenOnClick.IBlackScreenOnClick {
	public static string sPrefab = "Prefabs/UI/Donate";

	public GameObject panel;
	public Image blackScreen;
	public BlackScreenOnClick blackScreenOnClick;

	void Awake() {
		// Awake hides the backdrop and panel so neither flashes before the Start animations run.
		blackScreen.color = new Color(0,0,0,0);
		panel.transform.localScale = new Vector3(0,0,0);
	}

	void Start() {
		MusicMixer.playSfx (MusicData.SFX_POPUP_MESSAGE_SHOW);
		LeanTween.scale(panel, new Vector3(1,1,1), 0.25f).setEase(LeanTweenType.easeOutBack);
		LeanTween.value (blackScreen.gameObject, new Color(0, 0, 0, 0), new Color(0, 0, 0, 190/255f), 0.25f).setOnUpdateColor(updateColorBlackScreen);
		blackScreenOnClick.setCallback (this);
	}
	void updateColorBlackScreen(Color c) {
		blackScreen.color = c;
	}
		
	public void pouchOnClick() {
		SystemManager.getInstance().gpgsManager.iapManager.BuyXENPouch ();
	}
	public void boxOnClick() {
		SystemManager.getInstance().gpgsManager.iapManager.BuyXENBox ();
	}
		
	public void BlackScreenOnClick ()
	{
		LeanTween.value (blackScreen.gameObject, new Color (0, 0, 0, 190 / 255f), new Color (0, 0, 0, 0), 0.4f).setOnUpdateColor (updateColorBlackScreen);
		LeanTween.scale(panel, new Vector3(0,0,0), 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			DestroyImmediate(this.gameObject);
		});	
	}
}
