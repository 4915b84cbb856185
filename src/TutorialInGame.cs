/*
 * Step-driven image tutorial overlay. startTutorial stores the type and end callback, resets step
 * to 0, activates the overlay at zero alpha and shows step 0. nextOnClick moves to the next step
 * only when wait is true. wait is set when a fade-in completes, so clicks during transitions are
 * ignored. Each step crossfades a black backdrop and an image panel to the next sprite, and the
 * final step fades out, deactivates the overlay and calls end. GIVE_ITEM has two images,
 * CLICK_SLIME one and TRAVELLING three.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialInGame : MonoBehaviour {
	public Image blackPanel;
	public Image tutorialImagePanel;
	public Button panelOnTouch;

	/// <summary>
	/// Called once after the last step's fade-out; it may be null.
	/// </summary>
	System.Action end;
	int step;
	TYPE type;

	//FOR DIALOG
	bool wait;

	void Start () {
	
	}

	public void startTutorial(TYPE type, System.Action end) {
		this.type = type;
		this.step = 0;
		this.end = end;

		this.gameObject.SetActive (true);

		// Both alphas are forced to 0, so step 0 fades in from invisible even if an earlier run
		// left them visible.
		blackPanelFade (0);
		tutorialImageFade (0);

		nextTutorial (step);
	}

	/// <summary>
	/// Bound to the overlay's click; it advances only after the current fade-in has finished.
	/// </summary>
	public void nextOnClick() {
        Debug.Log(wait);
		if (this.wait)
			this.doNextClick ();
	}

	void doNextClick() {
		step++;
		nextTutorial (step);
	}

	void nextTutorial(int i) {

        Debug.Log(i + " " + type);
        // wait is cleared before any animation, so a second click cannot skip a step
        // mid-transition.
        wait = false;

		if (type == TYPE.INTERACTION_GIVE_ITEM) {

			// Step 0 loads the first image and fades both panels in over 0.25 s. Only the backdrop
			// tween sets wait, which works because both tweens share the same duration.
			if (i == 0) {
				tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab (TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_INTERACTION_GIVE_ITEM_1);
				LeanTween.value (tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
				LeanTween.value (blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete (() => {
					this.wait = true;	
				});
			} else if (i == 1) {
				// A middle step fades both panels out from the image panel's current alpha, swaps
				// the sprite when hidden, then fades back in.
				LeanTween.value (tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
				LeanTween.value (blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete (() => {
					tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab (TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_INTERACTION_GIVE_ITEM_2);
					LeanTween.value (tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
					LeanTween.value (blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete (() => {
						this.wait = true;
					});
				});
			} else if (i == 2) {
				// The last step fades out, deactivates the overlay and calls end. wait stays
				// false, so no further step can run until startTutorial is called again.
				LeanTween.value (tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
				LeanTween.value (blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete (() => {
						
					this.gameObject.SetActive (false);
					if (this.end != null)
						this.end();

				});
			}
            else
            {
				// Any other step index only re-arms wait and changes nothing on screen.
				this.wait = true;	
			}


		}
        else if( type == TYPE.INTERACTION_CLICK_SLIME)
        {
            // CLICK_SLIME has one image: step 0 shows it, and step 1 fades out and finishes.
            if (i == 0)
            {
                tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_INTERACTION_CLICK_SLIME);
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete(() =>
                {
                    this.wait = true;
                });
            }
            else if (i == 1)
            {
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete(() =>
                {
                    this.gameObject.SetActive(false);
                    if (this.end != null)
                        this.end();
                });
            }
            else
            {
                this.wait = true;
            }
        }
        else if (type == TYPE.TRAVELLING)
        {
            // TRAVELLING has three images. Start shows step 0, then three clicks run steps 1 and 2
            // (each a crossfade) and step 3 (fade out and finish).
            if (i == 0)
            {
                tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_TRAVELLING_1);
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete(() =>
                {
                    this.wait = true;
                });
            }
            else if (i == 1)
            {
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete(() =>
                {
                    tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_TRAVELLING_2);
                    LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
                    LeanTween.value(blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete(() =>
                    {
                        this.wait = true;
                    });
                });
            }
            else if (i == 2)
            {
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete(() =>
                {
                    tutorialImagePanel.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(TutorialInGameData.SSPRITE_PREFAB_TUTORIAL_TRAVELLING_3);
                    LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, 0, 1, 0.25f);
                    LeanTween.value(blackPanel.gameObject, blackPanelFade, 0, 1, 0.25f).setOnComplete(() =>
                    {
                        this.wait = true;
                    });
                });
            }
            else if (i == 3)
            {
                LeanTween.value(tutorialImagePanel.gameObject, tutorialImageFade, tutorialImagePanel.color.a, 0, 0.25f);
                LeanTween.value(blackPanel.gameObject, blackPanelFade, tutorialImagePanel.color.a, 0, 0.25f).setOnComplete(() =>
                {
                    this.gameObject.SetActive(false);
                    if (this.end != null)
                        this.end();
                });
            }
            else
            {
                this.wait = true;
            }
        }
        else {
			// A type without a branch shows nothing and only sets wait, leaving the overlay active
			// at zero alpha.
			this.wait = true;
		}

	}

	/// <summary>
	/// Tween callbacks that change only the alpha, keeping each Image's RGB.
	/// </summary>
	void blackPanelFade(float a) {
		var color = blackPanel.color;
		color.a = a;
		blackPanel.color = color;
	}
	void tutorialImageFade(float a) {
		var color = tutorialImagePanel.color;
		color.a = a;
		tutorialImagePanel.color = color;
	}

	/// <summary>
	/// Each member needs its own branch in nextTutorial; otherwise it falls to the final else.
	/// </summary>
	public enum TYPE {
		INTERACTION_GIVE_ITEM,
        INTERACTION_CLICK_SLIME,
        TRAVELLING
	}
	/// <summary>
	/// Resource paths for PoolObjectUtil.getSpriteFromSpritePrefab, one per tutorial image.
	/// </summary>
	public class TutorialInGameData {
		public static string SSPRITE_PREFAB_TUTORIAL_INTERACTION_GIVE_ITEM_1 = "Prefabs/Tutorial/Tutorial - Give Item 1";
		public static string SSPRITE_PREFAB_TUTORIAL_INTERACTION_GIVE_ITEM_2 = "Prefabs/Tutorial/Tutorial - Give Item 2";
        public static string SSPRITE_PREFAB_TUTORIAL_INTERACTION_CLICK_SLIME = "Prefabs/Tutorial/Tutorial - Click Slime";
        public static string SSPRITE_PREFAB_TUTORIAL_TRAVELLING_1 = "Prefabs/Tutorial/Tutorial - Travel 1";
        public static string SSPRITE_PREFAB_TUTORIAL_TRAVELLING_2 = "Prefabs/Tutorial/Tutorial - Travel 2";
        public static string SSPRITE_PREFAB_TUTORIAL_TRAVELLING_3 = "Prefabs/Tutorial/Tutorial - Travel 3";
    }
		
}
