/*
 * Drives the settings panel: it keeps two language toggles in step with the stored language
 * preference, relabels its buttons through SystemManager translations, and runs the
 * confirm-then-act flows for resetting the tutorial, wiping save data, and saving or loading
 * progress in the cloud after social sign-in. Each destructive flow saves locally, stops the first
 * music player and reloads the GameSplash scene, so every screen rebuilds from the new progress.
 * UIMenuScript calls recreateContent before showing this panel, and the help and credit buttons
 * hand control back to that same UIMenuScript.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class AllOptionsScript : MonoBehaviour {

	public UIMenuScript uiMenuScript;
	public Toggle		tID;
	public Toggle		tEN;
	public Text			textHelp;
	public Text			textCredit;
	public Text			textSaveCloud;
	public Text			textLoadCloud;
	public Text			textResetTutorial;
	public Text			textClearSaveData;

	/// <summary>
	/// Shared placeholder event swapped onto both toggles while refreshToggleLanguage sets isOn, so
	/// those changes reach none of the listeners wired on the toggles.
	/// </summary>
	private Toggle.ToggleEvent emptyToggleEvent = new Toggle.ToggleEvent();

	public void recreateContent() {
		refreshToggleLanguage();
	}

	public void reloadTextButton() {
		textHelp.text=SystemManager.getTranslateText("UI.Button.Help");
		textCredit.text=SystemManager.getTranslateText("UI.Button.Credit");
		textSaveCloud.text=SystemManager.getTranslateText("UI.Button.Save Cloud");
		textLoadCloud.text=SystemManager.getTranslateText("UI.Button.Load Cloud");
		textResetTutorial.text=SystemManager.getTranslateText("UI.Button.Reset Tutorial");
		textClearSaveData.text=SystemManager.getTranslateText("UI.Button.Clear Save Data");
	}

	public void refreshToggleLanguage() {
		// Falls back to the loaded culture's language code when no preference is stored; any code
		// other than "id", in any letter case, selects the EN toggle.
		string defLanguage=PlayerPrefs.GetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE, SystemManager.getInstance().languageManager.CurrentlyLoadedCulture.languageCode);
		var t_ID_event=tID.onValueChanged;
		var t_EN_event=tEN.onValueChanged;
		// Listeners are detached before isOn changes and restored afterwards, so the programmatic
		// change does not invoke them.
		tID.onValueChanged=emptyToggleEvent;
		tEN.onValueChanged=emptyToggleEvent;
		// Both toggles are cleared first so that only the chosen one ends up on.
		tID.isOn=false;
		tEN.isOn=false;
		if(defLanguage.ToLower().Equals("id")) {
			tID.isOn=true;
		}else {
			tEN.isOn=true;
		}
		tID.onValueChanged=t_ID_event;
		tEN.onValueChanged=t_EN_event;
		reloadTextButton();
	}

	public void toggleLanguage(string code) {
		// Only "id" is kept; every other code, including unknown ones, is stored as "en". The
		// language manager then reloads, and the toggles and labels are refreshed from the new
		// preference.
		if(code.ToLower().Equals("id")){
			PlayerPrefs.SetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE, "id");
		}else{
			PlayerPrefs.SetString(TamagoConstant.PLAYER_PREF_KEY_DEFAULT_LANGUAGE, "en");
		}
		SystemManager.getInstance().reloadInstanceLanguageManager();
		refreshToggleLanguage();
	}

	public void resetTutorialOnClick() {
		// The closure given to the YES_NO pop-up replaces only the tutorial progress and keeps the
		// rest of the player progress, then saves and restarts from GameSplash.
		SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, SystemManager.getInstance().languageManager.GetTextValue("System.General.Reset Tutorial.Confirm"),null,()=> {
			PlayerProgress.currentPlayerProgress.tutorialProgress=new TutorialProgress();
			SaveLoad.Save();
			MusicMixer.getMusicPlayer(0).stop(0.25f);
			UnityEngine.SceneManagement.SceneManager.LoadScene("GameSplash");
		});
	}

	public void HelpOnClick() {
		uiMenuScript.displayPanelHelp();
	}

	public void CreditOnClick() {
		uiMenuScript.displayPanelCredit();
	}

	public void clearSaveDataOnClick() {
		SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, SystemManager.getInstance().languageManager.GetTextValue("System.General.Clear Data.Confirm"),null,()=> {
			// Unlike the tutorial reset, this replaces the whole progress object with a fresh one
			// before saving.
			PlayerProgress.currentPlayerProgress=new PlayerProgress();
			SaveLoad.Save();
            MusicMixer.getMusicPlayer(0).stop(0.25f);
			UnityEngine.SceneManagement.SceneManager.LoadScene("GameSplash");
		});
	}

	public void SaveGoogleCloudOnClick() {
		SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Save.Confirm"),null,()=> {
			SystemManager.ShowProgressPopUp(SystemManager.getInstance().languageManager.GetTextValue("System.General.Connecting"));
			try {
				// Authenticate reports back through its callback, which first removes the
				// Connecting pop-up; the Uploading pop-up appears only after a successful sign-in.
				Social.localUser.Authenticate((bool success) => {
					SystemManager.DisposeProgressPopUp();
					if (success) {
						SystemManager.ShowProgressPopUp(SystemManager.getInstance().languageManager.GetTextValue("System.General.Uploading"));
						SystemManager.getInstance().gpgsManager.gpgsSaveCloud.SaveGame(Social.localUser, PlayerProgress.currentPlayerProgress, (isSaved) => {
							SystemManager.DisposeProgressPopUp();
							if(isSaved) {
								SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Save.Success"));
								// A successful cloud upload is followed by a local save; a failed
								// one leaves local data untouched.
								SaveLoad.Save();
							}else {
								SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Save.Failed"));
							}
						});
					}else {
						SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getInstance().languageManager.GetTextValue("System.Login.Error"));
					}
				});
			}catch(System.Exception e) {
				Debug.Log(e.StackTrace);
				SystemManager.DisposeProgressPopUp();
				SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, e.Message);
			}
		});
	}


	public void LoadGoogleCloudOnClick() {
		SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Load.Confirm"),null,()=> {
			SystemManager.ShowProgressPopUp(SystemManager.getInstance().languageManager.GetTextValue("System.General.Connecting"));
			try {
				Social.localUser.Authenticate((bool success) => {
					SystemManager.DisposeProgressPopUp();
					if (success) {
						SystemManager.ShowProgressPopUp(SystemManager.getInstance().languageManager.GetTextValue("System.General.Downloading"));
						SystemManager.getInstance().gpgsManager.gpgsSaveCloud.LoadSavedGame(Social.localUser, (PlayerProgress loadedProgress) => {
							SystemManager.DisposeProgressPopUp();
							// A null result is treated as a failed download. Otherwise the player
							// confirms a second time, with the cloud copy's gold, xen and save
							// time filled into the translated text as {0}, {1} and {2}, before
							// that copy overwrites current progress.
							if(loadedProgress!=null) {
								string condirmMsg=SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Load.Confirm Apply");
								string finalMsg=string.Format(condirmMsg,loadedProgress.currentGold,loadedProgress.currentXen,loadedProgress.saveDateTime);
								SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, finalMsg,null,()=> {
									PlayerProgress.currentPlayerProgress=loadedProgress;
									SaveLoad.Save();
									MusicMixer.getMusicPlayer(0).stop(0.25f);
									UnityEngine.SceneManagement.SceneManager.LoadScene("GameSplash");
								});
							}else {
								SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getInstance().languageManager.GetTextValue("System.Cloud.Load.Failed"));
							}
						});
					}else {
						SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getInstance().languageManager.GetTextValue("System.Login.Error"));
					}
				});
			}catch(System.Exception e) {
				Debug.Log(e.StackTrace);
				SystemManager.DisposeProgressPopUp();
				SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, e.Message);
			}
		});
	}

    public void onChangeBGM()
    {

    }

    public void onChangeSFX()
    {

    }
}
