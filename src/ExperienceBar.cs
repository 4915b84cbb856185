/*
 * Shows experience as a bar fill and a text label. The setter caps the value at the maximum,
 * derives the fraction, writes the label and tweens the fill toward the fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExperienceBar : MonoBehaviour {

	public Text text;
	public Image bar;

	public int cur_experience = 0;
	public int max_experience = 1000;

	public void setMaxExperience(int max_experience) {
		this.max_experience = max_experience;
	}
	public void addExperience(int experience) {
		setExperience (this.cur_experience + experience);
	}
	/// <summary>
	/// Only the upper bound is enforced; negative values pass through. For example, 250 of 1000
	/// gives x = 0.25 and the label "250 / 1000 ( 25% )".
	/// </summary>
	public void setExperience(int experience) {
		this.cur_experience = experience;
		if (this.cur_experience > this.max_experience) {
			this.cur_experience = this.max_experience;
		}
		float x = (float)this.cur_experience / (float)this.max_experience;
		setExpText (this.cur_experience, this.max_experience, x * 100);
		LeanTween.value (bar.gameObject, updateExperience, bar.fillAmount, x, 1).setEase (LeanTweenType.easeOutExpo);
	}

	void updateExperience(float val, float ratio) {
		bar.fillAmount = val;
	}

	public void setExpText(int a, int b, float x) {
		text.text = string.Format ("{0} / {1} ( {2}% )", a, b, Mathf.Floor(x));
	}
}
