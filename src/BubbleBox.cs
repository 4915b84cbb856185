/*
 * Shows a speech bubble whose emoticon is picked through an Animator integer. ShowEmo pops the
 * bubble in from zero scale, and once that grow tween ends, Update counts time. After displayTime
 * seconds, DisposeBubble shrinks the bubble, then deactivates or destroys it. If a bubble is
 * already showing, ShowEmo first disposes it and shows the new one from the dispose callback.
 * StatusToEmo maps character statuses to emoticons, or to null.
 */
using UnityEngine;
using System;

public class BubbleBox : MonoBehaviour {

	public Animator bubbleAnimator;
	public POSITION position;

	EMO? emoticon = EMO.LIKE;
	float curTime = 0;
	float displayTime = 2;
	float defScale = 0.5f;
	bool startTime;

	public bool destroyAfterFinish = false;
	public bool autoStart = false;

	public void setEmoticon(EMO? emo) {
		emoticon = emo;
		// The Animator's "emo" parameter receives the enum's ordinal, so reordering EMO changes
		// which animation plays. ShowEmo filters out null before this cast.
		bubbleAnimator.SetInteger ("emo", (int)this.emoticon);
	}

	// Use this for initialization
	void Awake () {
		this.transform.localScale = new Vector3 (0, 0, 0);
	}
	void Start() {
		// The bubble starts hidden until ShowEmo activates it.
		this.gameObject.SetActive (false);
	}

	public EMO? StatusToEmo(CharacterStatusData.CHARACTER_STATUS status) {
		switch (status) {
		case CharacterStatusData.CHARACTER_STATUS.HAPPY:
			return BubbleBox.EMO.LIKE;
		case CharacterStatusData.CHARACTER_STATUS.SICK:
		case CharacterStatusData.CHARACTER_STATUS.DIED:
			return BubbleBox.EMO.SICK;
		case CharacterStatusData.CHARACTER_STATUS.DIRTY:
		case CharacterStatusData.CHARACTER_STATUS.FULL_OF_SHIT:
			return BubbleBox.EMO.STINKY;
		case CharacterStatusData.CHARACTER_STATUS.DROOL:
		case CharacterStatusData.CHARACTER_STATUS.STARVING:
			return BubbleBox.EMO.HUNGRY;
		case CharacterStatusData.CHARACTER_STATUS.MAD:
		case CharacterStatusData.CHARACTER_STATUS.HATE_YOU:
			return BubbleBox.EMO.NOT_LIKE;
		default:
			// Unmapped statuses give null, which ShowEmo treats as nothing to show.
			return null;
		}
	}

	public void ShowEmo(EMO? emo) {
		if (emo == null)
			return;
		if (this.gameObject.activeSelf) {
			// The new emoticon waits for the old bubble's shrink, so two bubbles never animate on
			// this object at once.
			DisposeBubble (()=>{
				this.ShowEmo (emo);
			});
		} else {
			this.gameObject.SetActive (true);
			this.setEmoticon (emo);
			this.transform.localScale = new Vector3 (0, 0, 0);
			curTime = 0;
			LeanTween.scale (this.gameObject, new Vector3 (defScale, defScale, 1), 0.25f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
				// Timing starts only after the 0.25 s grow, so the bubble stays at full size for
				// the whole displayTime.
				startTime = true;
			});	
		}
	}

	// Update is called once per frame
	void Update () {
		if (startTime)
			curTime += Time.deltaTime;

		// DisposeBubble clears startTime and curTime first, so this fires once per display even
		// though the shrink runs another 0.25 s.
		if (curTime >= displayTime)
			DisposeBubble ();
	}

	void DisposeBubble(System.Action afterAnimation = null) {
		startTime = false;
		curTime = 0;
		LeanTween.scale (this.gameObject, new Vector3 (0, 0, 1), 0.25f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			if (destroyAfterFinish) {
				GameObject.Destroy (this.gameObject);
			} else {
				this.gameObject.SetActive (false);
			}
			if(afterAnimation != null)
				afterAnimation();
		});	
	}

	public enum POSITION {LEFT, RIGHT}
	public enum EMO {LIKE, NOT_LIKE, HUNGRY, STINKY, SICK}
}
