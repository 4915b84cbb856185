/*
 * Adds a click-sound listener to the Button on the same GameObject at Start. If there is no
 * Button, nothing is registered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonSFXOnClick : MonoBehaviour {

	bool alreadyAssign = false;

	// Use this for initialization
	void Start () {
		init ();
	}
	void init() {
		Button btn = this.gameObject.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (()=>{
				playButtonOnClickSound();
			});
			alreadyAssign = true;
		}
	}

	void playButtonOnClickSound() {
		MusicMixer.playSfx(MusicData.SFX_BUTTON_ON_CLICK);
	}
}
