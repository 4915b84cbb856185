/*
 * Collapsible help section. The header button toggles between OPEN and CLOSE. The state flips the
 * cursor vertically and shows or hides the content panel. Content is either GameObjects parented
 * into the panel or plain text in contentText, and each setContent overload hides the other kind.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpGroup : MonoBehaviour {
	public static readonly string sPrefab = "Prefabs/UI/HelpGroup";

	public Button  button;

	public Image cursor;

	public GameObject contentPanel;
	public GameObject[] content;

	public Text titleText;
	public Text contentText;

	bool buttonAlreadyAssign = false;

	STATE state = STATE.CLOSE;
	public enum STATE {OPEN, CLOSE}

	void Awake() {
		init ();
		// The section always starts closed, whatever the prefab saved.
		this.setState (STATE.CLOSE);
	}
	void init() {
		if (button != null) {
			button.onClick.AddListener (()=>{
				this.buttonOnClick();
			});
			buttonAlreadyAssign = true;
		}
	}

	void buttonOnClick() {
		this.setState (this.state == STATE.CLOSE ? STATE.OPEN : STATE.CLOSE);
	}

	void Start () {
	}

	/// <summary>
	/// Each object is reparented under contentPanel and reset to unit scale, since SetParent keeps
	/// the world scale by default.
	/// </summary>
	public void setContent(string title, GameObject[] content) {
		//don't forget to set active
		this.titleText.text = title;
		this.contentText.gameObject.SetActive (false);
		this.content = content;
		foreach (GameObject a in this.content) {
			a.transform.SetParent (this.contentPanel.transform);
			a.transform.localScale = new Vector3 (1, 1, 1);
		}
	}
	public void setContent(string title, string content) {
		//don't forget to set active
		this.titleText.text = title;
		this.contentText.gameObject.SetActive (true);
		this.contentText.text = content;
		// Destroys objects from an earlier GameObject-based setContent. The content array must be
		// non-null here, and it still holds the destroyed references afterwards.
		foreach (GameObject a in this.content) {
			if (a != null)
				Destroy (a);
		}
	}

	public void setState(STATE s) {
		this.state = s;
		if (state == STATE.OPEN) {
			// A negative y scale mirrors the cursor to mark the open state.
			this.cursor.transform.localScale = new Vector3 (1, - 1, 1);
			this.contentPanel.SetActive (true);
		} else {
			this.cursor.transform.localScale = new Vector3 (1, 1, 1);
			this.contentPanel.SetActive (false);
		}
	}
}
