/*
 * Root controller of the in-game menu overlay. Init hides the root and every panel and shrinks
 * each panel to zero scale. displayPanel relabels the menu buttons, fades in a black backdrop and
 * pops up the requested panel. disposeAllPanel shrinks every panel, slides the menu out and fades
 * the backdrop away before deactivating the root. Opening a panel while the overlay is visible
 * first closes everything and opens the new panel only once the fade-out completes, and the
 * displayPanelX wrappers let each panel refresh its own content before it appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMenuScript : MonoBehaviour {

	public enum TYPE {
		MENU,
		SETTINGS,
		SLIME_INFO,
		RELOCATION,
		TRAVEL,
		ARCADE,
		HELP,
		CREDIT
	}

	public Image 		blackScreen;
	public GameObject 	panelMenu;
	public GameObject 	panelSettings;
	public GameObject 	panelSlimeInfo;
	public GameObject 	panelRelocation;
	public GameObject 	panelTravel;
	public GameObject 	panelHelp;
	public GameObject 	panelArcade;
	public GameObject 	panelCredit;

	public Text			textSlimeInfo;
	public Text			textRelocation;
	public Text			textTravel;
	public Text			textEncyclopedia;
	public Text			textShop;
	public Text			textArcade;
	public Text			textSettings;


	/// <summary>
	/// Guards Init so that Start and any earlier explicit call share a single run.
	/// </summary>
	private bool		alreadyInit=false;

	// Use this for initialization
	void Start () {
		Init();
	}

	public void Init() {
		if(alreadyInit) {
			return;
		}
		alreadyInit=true;
		// The root starts inactive, and each displayPanel case reactivates it after starting its
		// tweens. Zero scale is the starting point for the pop-up scale tween in displayPanel.
		gameObject.SetActive(false);
		panelMenu.SetActive(false);
		// Must run while the menu items are still at their laid-out positions, because
		// PanelBorderMenuScript records those as the slid-in positions.
		panelMenu.GetComponent<PanelBorderMenuScript>().Init();
		
		panelSettings.SetActive(false);
		panelSettings.transform.localScale=new Vector3(0,0,0);
		
		panelSlimeInfo.SetActive(false);
		panelSlimeInfo.transform.localScale=new Vector3(0,0,0);
		
		panelRelocation.SetActive(false);
		panelRelocation.transform.localScale=new Vector3(0,0,0);

		panelTravel.SetActive(false);
		panelTravel.transform.localScale=new Vector3(0,0,0);

		panelArcade.SetActive(false);
		panelArcade.transform.localScale=new Vector3(0,0,0);

		panelHelp.SetActive(false);
		panelHelp.transform.localScale=new Vector3(0,0,0);

		panelCredit.SetActive(false);
		panelCredit.transform.localScale=new Vector3(0,0,0);
	}

	public void displayPanelHelp() {
		displayPanel(true,TYPE.HELP);
	}

	public void displayPanelCredit() {
		displayPanel(true,TYPE.CREDIT);
	}

	public void displayPanelMenu() {
		displayPanel(true,TYPE.MENU);
	}

	public void displayPanelSettings() {
		// Content is refreshed before displayPanel, so if the overlay is already open, the content
		// is rebuilt before the close-then-reopen sequence starts.
		panelSettings.GetComponent<AllOptionsScript>().recreateContent();
		displayPanel(true,TYPE.SETTINGS);
	}

	public void displayPanelSlimeInfo() {
		panelSlimeInfo.GetComponent<PanelBorderSlimeInfoScript>().recreateContent();
		displayPanel(true,TYPE.SLIME_INFO);
	}

	public void displayPanelRelocation() {
		panelRelocation.GetComponent<PanelBorderRelocationScript>().recreateContent();
		displayPanel(true,TYPE.RELOCATION);
	}

	public void displayPanelArcade() {
		panelArcade.GetComponent<PanelBorderArcadeScript>().recreateContent();
		displayPanel(true,TYPE.ARCADE);
	}

	public void displayPanelTravel() {
		panelTravel.GetComponent<AllMenuTravelOnClick>().recreateContent();
		displayPanel(true,TYPE.TRAVEL);
	}

	public void reloadTextButton() {
		textSlimeInfo.text=SystemManager.getTranslateText("UI.Button.Slime Info");
		textRelocation.text=SystemManager.getTranslateText("UI.Button.Relocation");
		textTravel.text=SystemManager.getTranslateText("UI.Button.Travel");
		textEncyclopedia.text=SystemManager.getTranslateText("UI.Button.Encyclopedia");
		textShop.text=SystemManager.getTranslateText("UI.Button.Shop");
		textArcade.text=SystemManager.getTranslateText("UI.Button.Arcade");
		textSettings.text=SystemManager.getTranslateText("UI.Button.Settings");
	}

	/// <summary>
	/// With forceClose set and the overlay active, the call defers itself: all panels close, and in
	/// the fade-out's completion displayPanel runs again with forceClose false, so the chosen panel
	/// opens from a hidden state. With forceClose false, or with the overlay inactive, the panel
	/// opens at once without closing the others.
	/// </summary>
	public void displayPanel(bool forceClose=false, TYPE type=TYPE.MENU) {
		reloadTextButton();
		if(forceClose && gameObject.activeSelf) {
			disposeAllPanel(()=>{
				displayPanel(false,type);
			});
			return;
		}
		switch(type) {

		// Only MENU slides the menu items in; the other cases leave the items where they are and
		// pop their panel from zero to full scale.
		case TYPE.MENU:
			panelMenu.GetComponent<PanelBorderMenuScript>().showMenu(false,0.4f);
			panelMenu.SetActive(true);
			
			// Multiplying opaque black by 0.73333335 gives (0,0,0,0.733…), so the backdrop fades
			// from transparent to about 73% opacity over 0.25 s.
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0,0,0,1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);

			gameObject.SetActive(true);
			break;

		case TYPE.SETTINGS:
			// Scale is reset to zero right before activation, so each reopen replays the same
			// pop-up from nothing, even if an earlier tween left the panel partly scaled.
			panelSettings.transform.localScale=new Vector3(0,0,0);
			
			panelSettings.SetActive(true);
			
			LeanTween.scale(
				panelSettings,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.SLIME_INFO:
			panelSlimeInfo.transform.localScale=new Vector3(0,0,0);
			
			panelSlimeInfo.SetActive(true);
			
			LeanTween.scale(
				panelSlimeInfo,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.RELOCATION:
			panelRelocation.transform.localScale=new Vector3(0,0,0);
			
			panelRelocation.SetActive(true);
			
			LeanTween.scale(
				panelRelocation,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.TRAVEL:
			panelTravel.transform.localScale=new Vector3(0,0,0);
			
			panelTravel.SetActive(true);
			
			LeanTween.scale(
				panelTravel,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.HELP:
			// Help content is rebuilt inside the switch rather than in its wrapper, so it is also
			// refreshed on the deferred reopen after a forced close.
			panelHelp.GetComponent<PanelBorderHelpScript>().recreateContent(false);
			
			panelHelp.transform.localScale=new Vector3(0,0,0);
			
			panelHelp.SetActive(true);
			
			LeanTween.scale(
				panelHelp,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.ARCADE:
			panelArcade.GetComponent<PanelBorderArcadeScript>().recreateContent();
			panelArcade.transform.localScale=new Vector3(0,0,0);
			
			panelArcade.SetActive(true);
			
			LeanTween.scale(
				panelArcade,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;

		case TYPE.CREDIT:
			panelCredit.transform.localScale=new Vector3(0,0,0);
			
			panelCredit.SetActive(true);
			
			LeanTween.scale(
				panelCredit,
				new Vector3(1,1,1),
				0.25f
			).setEase(
				LeanTweenType.easeOutBack
			);
			
			LeanTween.value(
				blackScreen.gameObject,
				new Color(0,0,0f,0f),
				0.73333335f*new Color(0 ,0 ,0 , 1),
				0.25f
			).setOnUpdateColor(
				updateColorBlackScreen
			);
			
			gameObject.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Callback for the backdrop colour tweens; it writes each interpolated colour straight to the
	/// image.
	/// </summary>
	private void updateColorBlackScreen(Color c) {
		blackScreen.color=c;
	}

	/// <summary>
	/// Starts every closing tween at once, whether or not a panel is open; a panel already at zero
	/// scale just stays there. Each panel is deactivated when its own 0.4 s shrink ends.
	/// </summary>
	public void disposeAllPanel(System.Action onComplete=null) {
		panelMenu.GetComponent<PanelBorderMenuScript>().showMenu(true,0.4f);
		
		LeanTween.scale(
			panelSettings,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelSettings.SetActive(false);
		});
		
		
		LeanTween.scale(
			panelSlimeInfo,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelSlimeInfo.SetActive(false);
		});
		
		LeanTween.scale(
			panelRelocation,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelRelocation.SetActive(false);
		});
		
		LeanTween.scale(
			panelTravel,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelTravel.SetActive(false);
		});
		
		LeanTween.scale(
			panelHelp,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelHelp.SetActive(false);
		});

		LeanTween.scale(
			panelCredit,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelCredit.SetActive(false);
		});

		LeanTween.scale(
			panelArcade,
			new Vector3(0,0,0),
			0.4f
		).setEase(
			LeanTweenType.easeInBack
		).setOnComplete(()=> {
			panelArcade.SetActive(false);
		});

		// The backdrop fade lasts 0.41 s, slightly longer than the 0.4 s shrinks. Only its
		// completion deactivates the root and calls onComplete, which displayPanel uses to open
		// the next panel.
		LeanTween.value(
			blackScreen.gameObject,
			0.73333335f*new Color(0 , 0 , 0 , 1),
			new Color(0,0,0f,0f),
			0.41f
		).setOnUpdateColor(
			updateColorBlackScreen
		).setOnComplete(()=> {
			gameObject.SetActive(false);
			if(onComplete!=null) {
				onComplete();
			}
		});
	}
}
