/*
 * Runs the travel screen. Awake starts the travel music, loads saved progress and fills the labels
 * from the language manager. Update redraws the remaining-time countdown each frame from the
 * trip's start time and its duration in TravelData. BackTravelOnClick asks for confirmation when
 * the trip is unfinished, then calls checkBackTravel, which ends the travel, saves, grants gatcha
 * bonuses if the duration has elapsed and loads the Game scene. Escape opens a quit prompt unless
 * a global pop-up is already showing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class TravelSceneManager : MonoBehaviour {
    public Image backgroundImage;
    public Text travelText;
    public Text remainingText;
    public Text remainingCountdown;
    /// <summary>
    /// Format string with three placeholders (hours, minutes, seconds), filled in by Update on
    /// every frame.
    /// </summary>
    private string remainingCountdownString;
    public Text notesText;

    public Button button;
    /// <summary>
    /// Cleared by checkBackTravel so the countdown stops changing while the end-of-travel pop-ups
    /// and scene load run.
    /// </summary>
    private bool countdownUpdate = true;

    /// <summary>
    /// Set while the escape handler runs so it cannot re-enter.
    /// </summary>
    private bool escapeProses;

    private void Awake(){
        /* background music */
        MusicMixer.getMusicPlayer(0).play(MusicData.MUSIC_TRAVELLING, 0.25f, 0.25f);

        /* System */
        SystemManager systemManager = SystemManager.getInstance();
        // Progress must be loaded before Update reads PlayerProgress.currentPlayerProgress for the
        // countdown.
        SaveLoad.Load();

        travelText.text = systemManager.languageManager.GetTextValue("Travel.In Travelling");
        remainingText.text = systemManager.languageManager.GetTextValue("Travel.Remaining Time");
        remainingCountdownString = systemManager.languageManager.GetTextValue("Travel.Remaining Countdown Format");
        notesText.text =  systemManager.languageManager.GetTextValue("Travel.Notes");
    }

    private void Start(){

    }

    private void Update(){
        if(countdownUpdate){
            if(PlayerProgress.currentPlayerProgress.isTravelling()){
                if(isDoneTravelling()){
                    // Once the duration has passed, the countdown is pinned at 0:00:00 instead of
                    // going negative.
                    remainingCountdown.text = string.Format(remainingCountdownString, "0", "00", "00");
                }else{
                    TimeSpan triedSeconds = DateTime.Now - PlayerProgress.currentPlayerProgress.beginTimeTravel;
                    // Example: a 3600-second trip begun 1000 seconds ago leaves 2600, which shows
                    // as 0, 43, 20.
                    double remainSeconds = TravelData.DATA[PlayerProgress.currentPlayerProgress.activeTravel].totalSeconds - triedSeconds.TotalSeconds;

                    TimeSpan ts = TimeSpan.FromSeconds(remainSeconds);
                    remainingCountdown.text = string.Format(remainingCountdownString, ts.Hours, ts.Minutes.ToString("00"), ts.Seconds.ToString("00"));
                }
            }else{
                remainingCountdown.text = string.Format(remainingCountdownString, "0", "00", "00");
            }
        }
        /* if user press escape */
        if(Input.GetKey(KeyCode.Escape) && !escapeProses){
            escapeProses = true;
            /* check if have popup message */
            bool haveGlobalPopUp = false;
            GameObject[] allGlobal = GameObject.FindGameObjectsWithTag("Global UI");
            foreach(GameObject anAllGlobal in allGlobal){
                if(anAllGlobal.GetComponent<PopUpMessage>() != null){
                    haveGlobalPopUp = true;
                }
            }
            // A PopUpMessage under the Global UI tag means a message is already open, so escape is
            // ignored rather than stacking a second prompt.
            if(haveGlobalPopUp){
                escapeProses = false;
                return;
            }
            SystemManager systemManager = SystemManager.getInstance();

            // Quits only when the player answers yes; a no just closes the prompt.
            SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, systemManager.languageManager.GetTextValue("System.Exit.In Travelling"), delegate(bool obj) {
                if(obj){
                    Application.Quit();
                }
            });
            escapeProses = false;
        }

    }

    private void toGame(){
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("Game");
    }

    public void checkBackTravel(){
        countdownUpdate = false;
        if(PlayerProgress.currentPlayerProgress.isTravelling()){
            if(isDoneTravelling()){
                // The id is read before the travel is ended, so the bonus lookup below uses the
                // finished trip whatever doTravel changes.
                int currentTravelId = PlayerProgress.currentPlayerProgress.activeTravel;

                PlayerProgress.currentPlayerProgress.doTravel(TravelData.DURATION.NO_TRAVEL);
                // Records the end of travel before any bonus is applied; the second save below
                // stores the bonuses.
                SaveLoad.Save();

                // add bonus
                List<HStringString> bonusMessageList = new List<HStringString>();
                List<BonusCharacter> listGetBonusCharacter = new List<BonusCharacter>();
                // Each rolled bonus is added to progress, with message text collected for the
                // summary pop-up and characters gathered for their own confirmation.
                List<Bonus> bonusList = BonusData.getBonusGatcha(TravelData.TRAVEL_BONUS_LIST_DATA[currentTravelId], false);
                foreach(Bonus aBonus in bonusList){
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(aBonus, bonusMessageList, listGetBonusCharacter);
                }

                SaveLoad.Save();

                MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM, 1f);
                SystemManager.ShowAllBonusPopUp(SystemManager.getInstance().languageManager.GetTextValue("Travel.Finish Travel With Goodies"), bonusMessageList, delegate(bool confirm) {
                    // New characters are confirmed after the summary closes, and the Game scene
                    // loads only after that, or at once when none were won.
                    if(listGetBonusCharacter.Count > 0){
                        SystemManagerCharacter.ShowConfirmGetNewCharacter(listGetBonusCharacter, delegate {
                            MusicMixer.getMusicPlayer(0).stop(0.25f);
                            SceneManager.LoadScene("Game");
                        });
                    }else{
                        MusicMixer.getMusicPlayer(0).stop(0.25f);
                        SceneManager.LoadScene("Game");
                    }
                });


            }else{
                // Cutting a trip short ends it without any bonus.
                PlayerProgress.currentPlayerProgress.doTravel(TravelData.DURATION.NO_TRAVEL);
                SaveLoad.Save();
                toGame();
            }
        }else{
            toGame();
        }

    }

    private bool isDoneTravelling(){
        // With the cheat flag on, every trip counts as finished at once.
        if(TamagoConstant.ENABLE_CHEAT){
            return true;
        }
        TimeSpan selisih = (DateTime.Now - PlayerProgress.currentPlayerProgress.beginTimeTravel);
        // Equality counts as done, so the trip ends exactly when elapsed seconds reach the total.
        if(selisih.TotalSeconds >= TravelData.DATA[PlayerProgress.currentPlayerProgress.activeTravel].totalSeconds){
            return true;
        }
        return false;
    }

    public void BackTravelOnClick(){
        // Disabled at once so repeated clicks cannot start a second return; it is re-enabled only
        // if the player declines to cancel an unfinished trip.
        button.interactable = false;
        if(PlayerProgress.currentPlayerProgress.isTravelling()){
            if(isDoneTravelling()){
                checkBackTravel();
            }else{
                string notFinishText = SystemManager.getInstance().languageManager.GetTextValue("Travel.Cancel Travel");

                SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, string.Format(notFinishText), delegate(bool s) {
                    if(s){
                        checkBackTravel();
                    }else{
                        button.interactable = true;
                    }
                });
            }
        }else{
            checkBackTravel();
        }
    }
}
