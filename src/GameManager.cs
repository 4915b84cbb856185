/*
 * Runs the main game scene as a single shared instance: Awake wires up sibling components, loads
 * the save, and switches to the "BeforeGame" scene when a trip is underway. Start then sends a
 * first-time player to "GameSplash", or starts play. Starting play picks the background scene,
 * restores the UI, then chains the tutorials, the daily login popup and the slot reload through
 * callbacks, so each step begins only after the one before it ends. Character deaths are settled
 * against the shared PlayerProgress.currentPlayerProgress with a save after each change, and
 * Escape closes the topmost panel or asks to quit.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Initialize overwrites uiManager, backgroundSceneManager, slotManager, mainCamera and
	/// travelManager with the components of this same GameObject, so inspector values for these
	/// five do not survive Awake.
	/// </summary>
	public UIManager uiManager;
	public BackgroundSceneManager backgroundSceneManager;
	public SlotManager slotManager;
    public TravelManager travelManager;
    public DailyLoginProgress dailyLoginProgress;
    public Camera mainCamera;

    /// <summary>
    /// These three are never looked up in code and must be assigned in the inspector; UIMenuScript
    /// is used as early as Awake.
    /// </summary>
    public UIMenuScript UIMenuScript;
    public DailyLoginPopUp DailyLoginPopUpScript;

    public TutorialInGame UITutorial;

    /// <summary>
    /// Guards the Escape handling in Update; it is set before the checks and cleared on both exit
    /// paths.
    /// </summary>
    private bool escapeProses = false;
    public Donate donateGameObject;

    /// <summary>
    /// Set by the first GameManager to run Awake; getInstance returns it.
    /// </summary>
    private static GameManager instance = null;

	// Use this for initialization
	void Awake()
	{
        // fix bug datatable serialization 
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        // A second GameManager destroys its own object and stops here, so the save is not reloaded.
        if (instance == null)
			instance = this;
		else if (instance != this)
		{
			Destroy(gameObject);
			return;
		}

		Initialize();
	}
	/// <summary>
	/// Order matters: the components are fetched first, then the menu is set up, and InitChecking
	/// runs after InitLoadGame because it reads the progress the save has just restored.
	/// </summary>
	void Initialize()
	{
		uiManager = transform.GetComponent<UIManager> ();
		backgroundSceneManager = transform.GetComponent<BackgroundSceneManager> ();
		slotManager = transform.GetComponent<SlotManager> ();
        mainCamera = transform.GetComponent<Camera>();
        travelManager = transform.GetComponent<TravelManager>();

        UIMenuScript.Init();
        InitLoadGame();
        InitChecking();
    }

    private void InitLoadGame()
    {
        SaveLoad.Load();
    }

    private void InitChecking()
    {
        // if integrity logout player lock
        if (PlayerProgress.currentPlayerProgress.isTravelling())
        {
            // The game music fades out over 0.25 seconds before the scene is switched.
            MusicMixer.getMusicPlayer(0).stop(0.25f);
            SceneManager.LoadScene("BeforeGame");
        }
    }
    // Use this for initialization
    void Start()
    {
        
        if (PlayerProgress.currentPlayerProgress.firstPlay)
        {
            MusicMixer.getMusicPlayer(0).stop(0.25f);

            SceneManager.LoadScene("GameSplash");
        }
        else if (!PlayerProgress.currentPlayerProgress.isTravelling())
        {
            // A trip in progress already sent the player to "BeforeGame" in InitChecking.
            startGame();
        }

        
 
    }

    private void startGame()
    {
        SystemManager.getInstance();
        MusicMixer.getMusicPlayer(0).play(MusicData.MUSIC_GAME, 0.25f, 0.25f);

        // Falls back to background scene 0 when the saved active scene is not reported as bought.
        if (PlayerProgress.currentPlayerProgress.isBoughtScene(PlayerProgress.currentPlayerProgress.activeBackgroundSceneType, false))
        {
            backgroundSceneManager.setActiveScene(PlayerProgress.currentPlayerProgress.activeBackgroundSceneType, true);
        }
        else
        {
            backgroundSceneManager.setActiveScene(0, true);
        }

        uiManager.reloadUIFromProgress();
        // The slots and camera are reloaded only after every tutorial and the daily login popup
        // have finished, since they run inside the innermost callback.
        executeTutorial(()=> {
            executeDailyLogin(() => {
                instance.slotManager.reloadSlotProgress();
                instance.slotManager.reloadSlotCharacterGameObject();
                backgroundSceneManager.moveCameraToSlot(PlayerProgress.currentPlayerProgress.activeSlotMonitoring, false);
            });
        });
    }
	// public method
	public static GameManager getInstance()
	{
		// Returns null, with only a log line, when no GameManager has run Awake yet.
		if (instance == null)
		{
			Debug.Log("Instance NULL !");
		}

		return instance;
	}

    /// <summary>
    /// Starts the first unfinished of three tutorials, in the order click-slime, give-item,
    /// travelling. Each completion sets its flag, saves, and calls this method again. For example,
    /// if only the click-slime flag is set, the give-item tutorial runs, then travelling, then
    /// onEndTutorial.
    /// </summary>
    public void executeTutorial(Action onEndTutorial)
    {
        // A save without tutorialProgress gets a fresh object here, so the flag checks below do
        // not hit null.
        if(PlayerProgress.currentPlayerProgress.tutorialProgress == null)
        {
            PlayerProgress.currentPlayerProgress.tutorialProgress = new TutorialProgress();
        }

        if (!PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialClickSlime)
        {
            UITutorial.startTutorial(TutorialInGame.TYPE.INTERACTION_CLICK_SLIME, () => {
                PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialClickSlime = true;
                SaveLoad.Save();
                executeTutorial(onEndTutorial);
            });
        }else if (!PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialGiveItem)
        {
            UITutorial.startTutorial(TutorialInGame.TYPE.INTERACTION_GIVE_ITEM, () => {
                PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialGiveItem = true;
                SaveLoad.Save();
                executeTutorial(onEndTutorial);
            });
        }else if (!PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialTravelling)
        {
            UITutorial.startTutorial(TutorialInGame.TYPE.TRAVELLING, () => {
                PlayerProgress.currentPlayerProgress.tutorialProgress.alreadyTutorialTravelling = true;
                SaveLoad.Save();
                executeTutorial(onEndTutorial);
            });

        }
        else if (onEndTutorial != null)
        {
            onEndTutorial();
        }
    }

    public void executeDailyLogin(Action onEndDailyLogin)
    {
        // The continuation is handed to the popup script, which decides when it is invoked.
        DailyLoginPopUpScript.DailyLoginActive(onEndDailyLogin);
    }

    public void CharacterOnDie(CharacterProgress characterProgress, SlotProgress slotProgress)
    {
        // Nothing happens when either the character or the slot is null.
        if (slotProgress!=null && characterProgress!=null)
        {
            if (characterProgress.isInsured == true)
            {
                // An insured character is kept in its slot; only its insurance state changes
                // before the save and the popup.
                characterProgress.Insuranced(true);
                bool check_first_innsured = PlayerProgress.currentPlayerProgress.firstCharacterDie;

                SaveLoad.Save();
                string message = "Your Slime {0} saved by Insuranced Ticket";

                if (check_first_innsured)
                {
                    SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format(message, characterProgress.name));
                }
                else
                {
                    SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format(message, characterProgress.name));
                }
            }
            else
            {
                // The name and basic type are copied before the slot is cleared, because the
                // replacement character and the story text need them.
                string oldNameSlime = characterProgress.name;
                int oldTypeBasicCharacter = characterProgress.typeBasicCharacter;

                slotProgress.assignCharacter(null);
                slotManager.reloadSlotProgress();
                slotManager.reloadSlotCharacterGameObject();
                slotManager.refreshUIMonitoring();
                
                // Captured before the flag is reset below, so the popup callback still knows this
                // was the first death.
                bool checkfirstCharacterDie = PlayerProgress.currentPlayerProgress.firstCharacterDie;

                if (PlayerProgress.currentPlayerProgress.firstCharacterDie)
                {
                    // set inactive first time die nanti
                    PlayerProgress.currentPlayerProgress.firstCharacterDie = false;

                    // create first born baby

                    CharacterProgress character = new CharacterProgress(oldTypeBasicCharacter);
                    // The replacement slime of the same basic type is assigned after the slot
                    // views were refreshed, so the views are refreshed again in the story
                    // callback.
                    slotProgress.assignCharacter(character);

                }
                // One save stores the cleared or replaced slot together with the reset first-death
                // flag.
                SaveLoad.Save();
                string message = "Your Slime {0} already died.";


                SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format(message, characterProgress.name), (isconfirm) =>
                {
                    if (checkfirstCharacterDie)
                    {
                        StoryDialogManager storyDialog = SystemManager.ShowStoryDialog(StoryDialogData.STORY_FIRST_SLIME_DIE, false, null);
                        StoryDialogManager.StoryDialogManagerIDummy storyDialogDummy = new StoryDialogManager.StoryDialogManagerIDummy();
                        // Of the four callbacks, the third announces the slot's new slime and
                        // refreshes the slot views, and the fourth fills {0} in each story message
                        // with the old slime's name.
                        storyDialogDummy.setDelegate((frame) => {
                                // inner method just let it be
                         }, (frame, story, nextStory) => {
                                // inner method just let it be
                        }, (frame) => {
                            // The slot number is mapped to an item key so that the item's name
                            // serves as the slot label in the popup.
                            int newItemTypeFromSlot = HelperTamagoSlime.convertSlotKeyToItemKey(slotProgress.slotNumber);
                            ItemData itemData = ItemData.DATA[newItemTypeFromSlot];
                            string messageAssignSlime = "{0} is assign to slot {1}";

                            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format(messageAssignSlime, slotProgress.characterProgress.name, itemData.name));
                            slotManager.reloadSlotCharacterGameObject();
                            slotManager.refreshUIMonitoring();
                        }, (frame, story, message) =>
                        {
                            return string.Format(message, oldNameSlime);
                        });

                        storyDialog.StartStory(storyDialogDummy, 0);
                    }
                });


            }

        }
    }

    // Update
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so a held key acts once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!escapeProses)
            {
                escapeProses = true;
                bool ispopup = false;
                // An open PopUpMessage under the "Global UI" tag takes priority. Otherwise Escape
                // goes, in this order, to the donate screen, then the menu panels, then a quit
                // confirmation.
                GameObject[] allPopUp = GameObject.FindGameObjectsWithTag("Global UI");
                foreach (GameObject gameObject in allPopUp)
                {
                    if(gameObject.GetComponent<PopUpMessage>() != null)
                    {
                        ispopup = true;
                    }
                }
                if (ispopup)
                {
                    escapeProses = false;
                    return;
                }
                else if(donateGameObject != null)
                {
                    donateGameObject.BlackScreenOnClick();
                }
                else if (UIMenuScript.gameObject.activeSelf)
                {
                    UIMenuScript.disposeAllPanel(null);
                }
                else
                {
                    SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, "Say Goodbye to your Slime ?", (isconfirm) =>
                    {
                        if (isconfirm)
                        {
                            // The application quits only after the player confirms.
                            Application.Quit();
                        }

                    });
                }
                // Cleared right away, so the next Escape press is handled even while the quit
                // popup is still waiting for an answer.
                escapeProses = false;
            }
        }
    }

}
