/*
 * Plays an array of StoryDialogSingle frames as an animated speech panel over a fading black
 * backdrop, showing one frame per accepted click. setStory must run before StartStory, which
 * activates the object, fades the backdrop in and shows the start frame. onClick shrinks the
 * panel, and _NextStory then fills it with the next frame's translated text, speaker sprite and
 * side before popping it back in. Once past the last frame, EndStory fades the backdrop out and
 * destroys the object. An optional IStoryDialogManager hears start, each frame and finish, and may
 * rewrite each message; isAnimate drops clicks while a panel tween runs.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class StoryDialogManager : MonoBehaviour {
    public static string sPrefab = "Prefabs/UI/StoryDialog";
    public Image blackBackground;
    public Image backgroundImage;
    public Image characterBaloon;
    public GameObject dialogPanel;
    public Text subjectText;
    public Text messageText;
    public Button nextButton;

    private StoryDialogSingle[] dialogs;
    private int frameStory;
    private int totalFrameStory;
    private IStoryDialogManager iStoryManager;
    private bool isAnimate;

    /// <summary>
    /// Backdrop alpha as set on the prefab, saved in Awake before it is zeroed so the fade-in can
    /// return to it.
    /// </summary>
    private float alpha_background_black;

    public void Awake() {
        alpha_background_black = blackBackground.color.a;
        blackBackground.color = new Color(0f, 0f, 0f, 0f);

        dialogPanel.transform.localScale = new Vector3(0f, 0f, 0f);
        backgroundImage.color = new Color(0f, 0f, 0f, 0f);
    }

    public void Start() {
    }

    public void setStory(StoryDialogSingle[] dialogs) {
        this.dialogs = dialogs;
    }

    /// <summary>
    /// startFrame is the first index shown. With dialogs unset or empty, the object is still
    /// activated and the listener stored, but only a log follows, so onStart and onFinish never
    /// fire.
    /// </summary>
    public void StartStory(IStoryDialogManager iStoryManager, int startFrame = 0) {
        gameObject.SetActive(true);
        this.iStoryManager = iStoryManager;
        if (dialogs == null || dialogs.Length == 0) {
            Debug.Log("Dialog kosong. Error");
            return;
        }
        frameStory = startFrame;
        totalFrameStory = dialogs.Length;
        if (iStoryManager != null) {
            iStoryManager.onStart(frameStory);
        }
        NextStory(isFirst: true);
    }

    void updateColorBlackScreen(Color c) {
        blackBackground.color = c;
    }

    /// <summary>
    /// After the first frame, the panel shrinks over 0.4 s and the frame advances only once that
    /// finishes. The first frame instead starts the backdrop fade and fills the panel at once.
    /// </summary>
    void NextStory(bool isFirst = false) {
        isAnimate = true;
        if (!isFirst) {
            LeanTween.scale(dialogPanel, new Vector3(0f, 0f, 0f), 0.4f).setEase(LeanTweenType.easeInBack)
                .setOnComplete(() => {
                    dialogPanel.SetActive(false);

                    _NextStory(isFirst);
                });
        } else {
            LeanTween.value(blackBackground.gameObject, new Color(0f, 0f, 0f, 0f), new Color(0f, 0f, 0f, alpha_background_black), 0.25f)
                .setOnUpdateColor(updateColorBlackScreen);
            _NextStory(isFirst);
        }
    }

    /// <summary>
    /// isFirst leaves frameStory at startFrame, and every other call adds one. For example, three
    /// dialogs started at 0 show frames 0, 1 and 2, and the third click reaches 3 and ends the
    /// story.
    /// </summary>
    void _NextStory(bool isFirst) {
        isAnimate = true;
        if (!isFirst) {
            frameStory++;
        }
        if (frameStory >= dialogs.Length) {
            EndStory();
            return;
        }
        StoryDialogSingle story = dialogs[frameStory];
        // Null on the last frame, so listeners must handle a missing look-ahead.
        StoryDialogSingle nextStory = null;
        if ((frameStory + 1) <= (dialogs.Length - 1)) {
            nextStory = dialogs[frameStory + 1];
        }
        if (iStoryManager != null) {
            iStoryManager.onNextClick(frameStory, story, nextStory);
        }
        backgroundImage.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(story.background);
        // With no sprite, the image is made fully transparent, since an Image without a sprite
        // would otherwise draw a solid rectangle.
        if (backgroundImage.sprite == null) {
            backgroundImage.color = new Color(1f, 1f, 1f, 0f);
        } else {
            backgroundImage.color = new Color(1f, 1f, 1f, 1f);
        }
       
        // The listener receives the already translated text, and its return value replaces it.
        string MessageD = SystemManager.getTranslateText(story.messageKey);

        if (iStoryManager != null) {
            MessageD = iStoryManager.onMessageDisplay(frameStory, story, MessageD);
        }

        subjectText.text = story.basicCharacterData.name;
        messageText.text = MessageD;
        
        characterBaloon.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(story.basicCharacterData.sSprite);

        if (story.basicCharacterData.defPositionIsLeft) {
            toLeft();
        } else {
            toRight();
        }

        dialogPanel.SetActive(true);
        // isAnimate clears only here, when the pop-in ends.
        LeanTween.scale(dialogPanel, new Vector3(1f, 1f, 1f), 0.4f).setEase(LeanTweenType.easeOutBack)
                .setOnComplete(() => {
                    isAnimate = false;


                });
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so onFinish still runs afterwards. It receives
    /// the index one past the last frame; for example, three dialogs started at 0 report 3.
    /// </summary>
    void EndStory() {
        LeanTween.value(blackBackground.gameObject, new Color(0f, 0f, 0f, alpha_background_black), new Color(0f, 0f, 0f, 0f), 0.25f)
            .setOnUpdateColor(updateColorBlackScreen)
            .setOnComplete(() => {
                Destroy(gameObject);
                if (iStoryManager != null) {
                    iStoryManager.onFinish(frameStory);
                }
            });
    }

    void toLeft() {
        dialogPanel.transform.localRotation = Quaternion.Euler(0, 0, 0);
        subjectText.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
        messageText.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
        characterBaloon.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    void toRight() {
        dialogPanel.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        subjectText.gameObject.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        messageText.gameObject.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        characterBaloon.gameObject.transform.localRotation = Quaternion.Euler(0, 0f, 0);
    }

    #region button
    /// <summary>
    /// Next-button handler; clicks during any panel tween are ignored.
    /// </summary>
    public void onClick() {
        if (isAnimate) {
            return;
        }
        NextStory(isFirst: false);
    }
    #endregion

    public interface IStoryDialogManager {
        void onStart(int startFrame);
        void onNextClick(int frame,StoryDialogSingle story, StoryDialogSingle nextStory);
        void onFinish(int lastFrame);
        string onMessageDisplay(int frame, StoryDialogSingle story, string messageText);
    }

    /// <summary>
    /// Adapts four optional delegates to IStoryDialogManager. An unset delegate turns its callback
    /// into a no-op, and an unset message delegate passes the text through unchanged.
    /// </summary>
    public class StoryDialogManagerIDummy: IStoryDialogManager {
        System.Action<int> _onFinish;
        System.Action<int, StoryDialogSingle, StoryDialogSingle> _onNextClick;
        System.Action<int> _onStart;

        System.Func<int, StoryDialogSingle, string, string> _onMessageDisplay;

        /// <summary>
        /// Replaces all four delegates at once; pass null for any callback not needed.
        /// </summary>
        public void setDelegate(System.Action<int> _onStart, System.Action<int, StoryDialogSingle, StoryDialogSingle> _onNextClick, System.Action<int> _onFinish, System.Func<int, StoryDialogSingle, string, string> _onMessageDisplay) {
            this._onStart = _onStart;
            this._onFinish = _onFinish;
            this._onNextClick = _onNextClick;
            this._onMessageDisplay = _onMessageDisplay;
        }

        #region IStoryDialogManager implementation

        public void onFinish(int lastFrame) {
            if (_onFinish != null) {
                _onFinish(lastFrame);
            }
        }

        public void onNextClick(int frame, StoryDialogSingle story, StoryDialogSingle nextStory) {
            if (_onNextClick != null) {
                _onNextClick(frame, story, nextStory);
            }
        }

        public void onStart(int startFrame) {
            if (_onStart != null) {
                _onStart(startFrame);
            }
        }

        public string onMessageDisplay(int frame, StoryDialogSingle story, string messageText) {
            if (_onMessageDisplay != null) {
                return _onMessageDisplay(frame, story, messageText);
            }
            return messageText;
        }

        #endregion
    }
}
