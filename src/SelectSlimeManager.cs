/*
 * Drives a three-choice character picker in which swipes or arrow calls step a wrapping index, the
 * camera pans to that index's position, and the chosen character's name, translated description
 * and Select animation are then shown. Each change fades the name, description, hatch button and
 * arrows out and moves the camera. Only after the camera tween completes are they faded back in
 * and the text refreshed, so cameraPos, slimeKey and slimeGO must stay index-aligned. Swipe input
 * is detached during the pan and re-attached on completion. Hatching reloads the save, places the
 * chosen character in the first bought, unassigned slot, saves, and leaves for BeforeGame after a
 * pop-up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectSlimeManager : MonoBehaviour {
    public Text NameplateText;
    public GameObject DescriptionPanel;
    public GameObject NamePanel;
    public Text DescriptionText;
    public Button HatchButton;
    public Button LeftArrow;
    public Button RightArrow;
    /// <summary>
    /// Index into cameraPos, slimeKey and slimeGO, kept in 0..2 by setCurrentSelect; it starts at
    /// the middle entry.
    /// </summary>
    private int currentSelect = 1;
    private Vector2[] cameraPos = { new Vector2(-7.65f, 0), new Vector2(0, 0), new Vector2(7.65f, 0) };
    /// <summary>
    /// Character type for each index; its int value indexes CharacterData.DATA and is used to build
    /// CharacterProgress on hatch.
    /// </summary>
    private CharacterData.CHARACTER_TYPE[] slimeKey = { CharacterData.CHARACTER_TYPE.CT_0_ORC_H_COMMON, CharacterData.CHARACTER_TYPE.CT_0_FAIRY_H_COMMON, CharacterData.CHARACTER_TYPE.CT_0_ELF_H_COMMON };

    public Camera mainCamera;
    /// <summary>
    /// One character object per index; each needs an Animator with a Select trigger, fired in
    /// animationSwipeComplete.
    /// </summary>
    public GameObject[] slimeGO;

    protected virtual void OnEnable() {
        Lean.LeanTouch.OnFingerSwipe += OnFingerSwipe;
    }

    protected virtual void OnDisable() {
        Lean.LeanTouch.OnFingerSwipe -= OnFingerSwipe;
    }

    /// <summary>
    /// A swipe counts only when it is not over UI and its horizontal part outweighs its vertical
    /// part. A left swipe moves to the next index and a right swipe to the previous one. For
    /// example, a delta of (-80, 30) gives -80 &lt; -30, so SelectSlime(1) runs, while (20, 50)
    /// triggers neither branch.
    /// </summary>
    public void OnFingerSwipe(Lean.LeanFinger finger) {
        if (!finger.IsOverGui) {
            var swipe = finger.SwipeDelta;
            if (swipe.x < -Mathf.Abs(swipe.y)) {
                SelectSlime(1);
            }
            if (swipe.x > Mathf.Abs(swipe.y)) {
                SelectSlime(-1);
            }
        }
    }

    public void SelectSlime(int v) {
        // Any step becomes exactly one place: 1 or more becomes +1, and 0 or less becomes -1, so
        // an argument of 0 still moves back.
        v = ((v >= 1) ? 1 : -1);
        setCurrentSelect(currentSelect + v);
    }

    public void setCurrentSelect(int v) {
        // Swipes are ignored until animationSwipeComplete subscribes again, so a second swipe
        // cannot start a new pan mid-move.
        Lean.LeanTouch.OnFingerSwipe -= OnFingerSwipe;

        currentSelect = v;
        // Any value above 2 becomes 0 and any below 0 becomes 2, so stepping from 2 gives 3, which
        // becomes 0, and stepping from 0 gives -1, which becomes 2.
        currentSelect = currentSelect > 2 ? 0 : currentSelect < 0 ? 2 : currentSelect;

        // Stops fades still running from an earlier change so an unfinished fade-in cannot fight
        // the fade-out started below.
        LeanTween.cancel(1);
        LeanTween.cancel(2);
        LeanTween.cancel(3);
        LeanTween.cancel(4);
        LeanTween.cancel(5);
        LeanTween.cancel(6);

        //Panning Dispose
        LeanTween.value(NamePanel, this.nameOnTween, 1f, 0f, 0.15f).setId(1);
        LeanTween.value(DescriptionPanel, this.descOnTween, 1f, 0f, 0.15f).setId(2);
        LeanTween.value(HatchButton.gameObject, this.hatchOnTween, 1f, 0f, 0.15f).setId(3);
        // A single tween fades both arrows, because arrowOnTween sets the alpha of LeftArrow and
        // RightArrow together.
        LeanTween.value(LeftArrow.gameObject, this.arrowOnTween, 1f, 0f, 0.15f).setId(20);

        //Panning Camera
        LeanTween.moveLocal(mainCamera.gameObject, new Vector3(cameraPos[currentSelect].x, cameraPos[currentSelect].y, mainCamera.gameObject.transform.position.z), 0.5f).setEase(LeanTweenType.easeOutQuad).setOnComplete(animationSwipeComplete).setId(7);
    }

    /// <summary>
    /// Called when the camera pan finishes. The text is replaced here while the widgets start at
    /// alpha 0, so the new name and description appear as they fade in.
    /// </summary>
    public void animationSwipeComplete() {
        //Panning Appear 
        LeanTween.value(NamePanel, this.nameOnTween, 0f, 1f, 0.15f).setId(4);
        LeanTween.value(DescriptionPanel, this.descOnTween, 0f, 1f, 0.15f).setId(5);
        LeanTween.value(HatchButton.gameObject, this.hatchOnTween, 0f, 1f, 0.15f).setId(6);
        LeanTween.value(LeftArrow.gameObject, this.arrowOnTween, 0f, 1f, 0.15f).setId(21);

        NameplateText.text = CharacterData.DATA[(int)slimeKey[currentSelect]].name;
        // The description field is a translation key; getTranslateText returns the key itself when
        // no text is found.
        DescriptionText.text = SystemManager.getTranslateText(CharacterData.DATA[(int)slimeKey[currentSelect]].description);
        Lean.LeanTouch.OnFingerSwipe += OnFingerSwipe;

        slimeGO[currentSelect].GetComponent<Animator>().SetTrigger("Select");
    }

    /// <summary>
    /// Tween callback that keeps the RGB of the panel's Image and its first child Text and replaces
    /// only alpha with f, which runs from 1 to 0 on fade-out and from 0 to 1 on fade-in.
    /// </summary>
    private void nameOnTween(float f) {
        Color imgC = NamePanel.GetComponent<Image>().color;
        Color txtC = NamePanel.GetComponentInChildren<Text>().color;

        NamePanel.GetComponent<Image>().color = new Color(imgC.r, imgC.g, imgC.b, f);
        NamePanel.GetComponentInChildren<Text>().color = new Color(txtC.r, txtC.g, txtC.b, f);
    }

    private void descOnTween(float f) {
        Color imgC = DescriptionPanel.GetComponent<Image>().color;
        Color txtC = DescriptionPanel.GetComponentInChildren<Text>().color;

        DescriptionPanel.GetComponent<Image>().color = new Color(imgC.r, imgC.g, imgC.b, f);
        DescriptionPanel.GetComponentInChildren<Text>().color = new Color(txtC.r, txtC.g, txtC.b, f);
    }

    /// <summary>
    /// Only the button's own Image is faded; any child label keeps its alpha.
    /// </summary>
    private void hatchOnTween(float f) {
        Color imgC = HatchButton.GetComponent<Image>().color;
        HatchButton.GetComponent<Image>().color = new Color(imgC.r, imgC.g, imgC.b, f);
    }

    private void arrowOnTween(float f) {
        Color imgCL = LeftArrow.image.color;
        LeftArrow.image.color = new Color(imgCL.r, imgCL.g, imgCL.b, f);

        Color imgCR = RightArrow.image.color;
        RightArrow.image.color = new Color(imgCR.r, imgCR.g, imgCR.b, f);
    }

    private void Awake() {
    }

    // Use this for initialization
    void Start() {
        MusicMixer.getMusicPlayer().play("Music/SelectCharacter", 0.25f, 0.25f);
        // Ensures the global SystemManager exists before translation and pop-ups are needed.
        SystemManager.getInstance();
        // Selecting index 1 runs the full fade-out and pan, so the first name and description
        // appear only after that initial camera tween completes.
        this.setCurrentSelect(1);
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Builds progress for the selected character. Saved progress is reloaded first so the slot
    /// scan sees stored state, then slots 0 to MAX_SLOT-1 are checked for the first one that is
    /// bought and not yet assigned.
    /// </summary>
    public void hatchOnClick() {
        CharacterProgress currentCharacter = new CharacterProgress((int)slimeKey[currentSelect]);

        SaveLoad.Load();
        bool hasBeenAssigned = false;
        int assignedIndex = 0;
        for (int i = 0; i < SlotManager.MAX_SLOT; i++) {
            if (PlayerProgress.currentPlayerProgress.getSlot(i).isBought() && !PlayerProgress.currentPlayerProgress.getSlot(i).isAssign) {
                PlayerProgress.currentPlayerProgress.getSlot(i).assignCharacter(currentCharacter);
                assignedIndex = i;
                hasBeenAssigned = true;
                break;
            }
        }
        // firstPlay is cleared before saving, so StoryManager.GoToGame later routes to BeforeGame
        // instead of SelectCharacter.
        if (hasBeenAssigned) {
            PlayerProgress.currentPlayerProgress.firstPlay = false;
            SaveLoad.Save();

            // The slot index is converted to an item key so the pop-up can name the slot by that
            // item's name.
            int layIndex = HelperTamagoSlime.convertSlotKeyToItemKey(assignedIndex);
            ItemData itemData = ItemData.DATA[layIndex];
            SystemManager.ShowPopUp(
                PopUpMessage.TYPE.NORMAL,
                string.Format("{0} is assign to slot {1}", PlayerProgress.currentPlayerProgress.getSlot(assignedIndex).characterProgress.name, itemData.name),
                afterDoneAssign
            );

        } else {
            // When no slot qualifies, nothing is saved, but closing this pop-up still runs
            // afterDoneAssign and loads BeforeGame.
            SystemManager.ShowPopUp(
                PopUpMessage.TYPE.NORMAL,
                "Slot is full or something error. Sorry !",
                afterDoneAssign
            );
        }
    }

    /// <summary>
    /// Close callback shared by both pop-ups; it stops the music over 0.25 seconds and loads
    /// BeforeGame whatever the bool is.
    /// </summary>
    private void afterDoneAssign(bool s) {
        MusicMixer.getMusicPlayer().stop(0.25f);
        SceneManager.LoadScene("BeforeGame");
    }
}
