/*
 * Plays an intro of fading backgrounds and translated story text, then leaves for SelectCharacter
 * on a first play or BeforeGame otherwise. The stage counter tahap picks which chain of LeanTween
 * fades beginAnimation runs. The last callback of each stage sets wait, and only while wait is
 * true does onNextClick advance to the next stage. Stage 3 and any later value fade everything out
 * and call GoToGame, while skipStory jumps there directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoryManager : MonoBehaviour {

    public Image BGHome;
    public Image BGSlimeForest;
    public Image BGDark;
    public Text storyText;
    public Button skipButton;
    /// <summary>
    /// Current stage, starting at 0 and advanced only by doNextClick.
    /// </summary>
    private int tahap;
    /// <summary>
    /// Becomes true once a stage's text has fully faded in; beginAnimation clears it, so clicks
    /// during a transition are ignored.
    /// </summary>
    private bool wait = false;

    // Use this for initialization
    void Start() {
        SystemManager.getInstance();

        // Every layer starts transparent so stage 0 can fade them in from nothing.
        bgHomeFade(0);
        bgSlimeForestFade(0);

        storyTextFade(0);
        bgDarkFade(0);

        beginAnimation(tahap);
    }

    public void onNextClick() {
        if (wait) {
            doNextClick();
        }
    }

    /// <summary>
    /// Unlike onNextClick, this skips the wait check and starts the next stage at once.
    /// </summary>
    public void doNextClick() {
        this.tahap++;
        this.beginAnimation(tahap);
    }

    private void beginAnimation(int i) {
        wait = false;
        switch (i) {
            case 0: //fade in background 1
                MusicMixer.getMusicPlayer().play(MusicData.MUSIC_STORY, 0f, 0f);
                // Stage 0 nests its steps. After a 1 second delay the home background fades in
                // over 1 second, then the dark overlay and first text fade in. Only when the text
                // is fully shown are the skip button enabled and wait set.
                LeanTween.value(BGHome.gameObject, this.bgHomeFade, 0.0f, 1f, 1f).setDelay(1).setOnComplete(() => {
                    LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0, 0.39215687f, 1f).setDelay(1.5f);
                    storyText.text = SystemManager.getTranslateText("Story.Manager.Story1", true);
                    LeanTween.value(storyText.gameObject, this.storyTextFade, 0f, 1f, 1f).setDelay(1.5f).setOnComplete(() => {
                        skipButton.gameObject.SetActive(true);
                        wait = true;
                    });
                });
                break;
            case 1://fade out storyText
                LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0.39215687f, 0, 1f).setDelay(1f);
                // The text fades out first; then the home background fades out while the forest
                // fades in, and the second text appears only after the forest fade completes.
                LeanTween.value(storyText.gameObject, this.storyTextFade, 1f, 0f, 1f).setDelay(1).setOnComplete(() => {
                    LeanTween.value(BGHome.gameObject, this.bgHomeFade, 1f, 0.0f, 1f).setDelay(1f);
                    LeanTween.value(BGSlimeForest.gameObject, this.bgSlimeForestFade, 0.0f, 1f, 1f).setDelay(1).setOnComplete(() => {
                        LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0f, 0.39215687f, 1f).setDelay(1.5f);
                        storyText.text = SystemManager.getTranslateText("Story.Manager.Story2", true);
                        LeanTween.value(storyText.gameObject, this.storyTextFade, 0f, 1f, 1f).setDelay(1.5f).setOnComplete(() => {
                            wait = true;
                        });
                    });
                });
                break;
            case 2://fade out storyText
                LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0.39215687f, 0f, 1f).setDelay(1f);
                // Mirrors stage 1 in reverse: the forest fades out and the home background returns
                // before the third text is shown.
                LeanTween.value(storyText.gameObject, this.storyTextFade, 1f, 0f, 1f).setDelay(1).setOnComplete(() => {
                    LeanTween.value(BGSlimeForest.gameObject, this.bgSlimeForestFade, 1f, 0.00f, 1f).setDelay(1f);
                    LeanTween.value(BGHome.gameObject, this.bgHomeFade, 0.0f, 1f, 1f).setDelay(1).setOnComplete(() => {
                        LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0f, 0.39215687f, 1f).setDelay(1);
                        storyText.text = SystemManager.getTranslateText("Story.Manager.Story3", true);
                        LeanTween.value(storyText.gameObject, this.storyTextFade, 0f, 1f, 1f).setDelay(1).setOnComplete(() => {
                            wait = true;
                        });
                    });
                });
                break;
            case 3://fade out storyText
            // Any stage from 3 on ends the story: once the text and home background have faded
            // out, GoToGame loads the next scene.
            default:
                LeanTween.value(BGDark.gameObject, this.bgDarkFade, 0.39215687f, 0f, 1f).setDelay(1.5f);
                LeanTween.value(storyText.gameObject, this.storyTextFade, 1f, 0f, 1f).setDelay(1.5f).setOnComplete(() => {
                    LeanTween.value(BGHome.gameObject, this.bgHomeFade, 1f, 0.0f, 1f).setDelay(1f).setOnComplete(() => {
                        GoToGame();
                    });
                });
                break;
        }
    }

    /// <summary>
    /// Each fade callback copies the current color, replaces only alpha and writes it back, because
    /// Color is a struct returned by value and cannot be changed in place.
    /// </summary>
    private void bgDarkFade(float a) {
        Color colorDark = BGDark.color;
        colorDark.a = a;
        BGDark.color = colorDark;
    }

    private void bgSlimeForestFade(float a) {
        Color colorSlimeForest = BGSlimeForest.color;
        colorSlimeForest.a = a;
        BGSlimeForest.color = colorSlimeForest;
    }

    private void bgHomeFade(float a) {
        Color colorHome = BGHome.color;
        colorHome.a = a;
        BGHome.color = colorHome;
    }

    private void storyTextFade(float a) {
        Color storyTextColor = storyText.color;
        storyTextColor.a = a;
        storyText.color = storyTextColor;
    }

    /// <summary>
    /// Works at any time, unlike onNextClick, which needs wait to be set.
    /// </summary>
    public void skipStory() {
        GoToGame();
    }

    private void GoToGame() {
        // The save is reloaded so firstPlay reflects stored progress; the music fades out over
        // 0.25 seconds before the scene change.
        SaveLoad.Load();
        bool firstPlay = PlayerProgress.currentPlayerProgress.firstPlay;
        MusicMixer.getMusicPlayer().stop(0.25f);
        if (firstPlay) {
            SceneManager.LoadScene("SelectCharacter");
        } else {
            SceneManager.LoadScene("BeforeGame");
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
