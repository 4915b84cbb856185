using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the daily login popup: the prize icon and its amount. DailyLoginPopUp fills it and
/// hides it once claimed.
/// </summary>
public class DailyLoginDayPaper : MonoBehaviour {

	public Image image;
	public Text text;

	public void setSprite(Sprite sprite) {
		image.sprite = sprite;
	}

	public void setText(string s) {
		text.text = s;
	}

	/// <summary>
	/// Shrinks the paper to nothing over 0.4 s, then calls onComplete. The caller hides it.
	/// </summary>
	public void doAnimateDissapear(System.Action onComplete) {
		LeanTween.scale(gameObject, new Vector3(0, 0, 0), 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
			if (onComplete != null)
				onComplete();
		});
	}
}
