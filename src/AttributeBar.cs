/*
 * Holds four stat values (happy, hygiene, hungry, health) and animates a matching UI Image fill
 * for each. The add methods offset the current value and call the matching setter. Each setter
 * bounds the value with Helper.limitMinMaxValue between 0 and its maximum, turns it into a
 * fraction of that maximum, and tweens the bar's fillAmount toward that fraction. The private
 * update callbacks write each tweened value into the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributeBar : MonoBehaviour {
	public Image happyBar;
	public Image hygieneBar;
	public Image hungryBar;
	public Image healthBar;

	public int curHappy = 0;
	public int curHygiene = 0;
	public int curHungry = 0;
	public int curHealth = 0;

	public int maxHappy = 100;
	public int maxHygiene = 100;
	public int maxHungry = 100;
	public int maxHealth = 100;

	/// <summary>
	/// Routing through the setter keeps the bounding and the bar animation in one place for both
	/// absolute and relative changes.
	/// </summary>
	public void addHappyValue(int v) {
		setHappyValue (curHappy + v);
	}
	public void addHungryValue(int v) {
		setHungryValue (curHungry + v);
	}
	public void addHygieneValue(int v) {
		setHygieneValue (curHygiene + v);
	}
	public void addHealthValue(int v) {
		setHealthValue (curHealth + v);
	}
	public void setHappyValue(int v) {
		this.curHappy = Helper.limitMinMaxValue (v, 0, maxHappy);
		// The fill target is the share of the maximum; for example, curHappy 40 with maxHappy 100
		// gives 0.4. A maximum of 0 makes this float division give NaN or infinity instead of
		// throwing.
		float x = (float)this.curHappy / (float)this.maxHappy;
		// The tween starts from the bar's displayed fill rather than the stored value, so a call
		// made mid-animation carries on from where the bar is. It lasts 1 second with easeOutExpo.
		LeanTween.value (happyBar.gameObject, updateHappy, happyBar.fillAmount, x, 1).setEase (LeanTweenType.easeOutExpo);
	}
	public void setHungryValue(int v) {
		this.curHungry = Helper.limitMinMaxValue (v, 0, maxHungry);
		float x = (float)this.curHungry / (float)this.maxHungry;
		LeanTween.value (hungryBar.gameObject, updateHungry, hungryBar.fillAmount, x, 1).setEase (LeanTweenType.easeOutExpo);
	}
	public void setHygieneValue(int v) {
		this.curHygiene = Helper.limitMinMaxValue (v, 0, maxHygiene);
		float x = (float)this.curHygiene / (float)this.maxHygiene;
		LeanTween.value (hygieneBar.gameObject, updateHygiene, hygieneBar.fillAmount, x, 1).setEase (LeanTweenType.easeOutExpo);
	}
	public void setHealthValue(int v) {
		this.curHealth = Helper.limitMinMaxValue (v, 0, maxHealth);
		float x = (float)this.curHealth / (float)this.maxHealth;
		LeanTween.value (healthBar.gameObject, updateHealth, healthBar.fillAmount, x, 1).setEase (LeanTweenType.easeOutExpo);
	}
	/// <summary>
	/// LeanTween passes the interpolated value as val; ratio is not used.
	/// </summary>
	void updateHappy(float val, float ratio) {
		happyBar.fillAmount = val;
	}
	void updateHungry(float val, float ratio) {
		hungryBar.fillAmount = val;
	}
	void updateHygiene(float val, float ratio) {
		hygieneBar.fillAmount = val;
	}
	void updateHealth(float val, float ratio) {
		healthBar.fillAmount = val;
	}
}
