/*
 * Shows a seven-day login reward popup, grants at most one reward per calendar day, and keeps the
 * day counter and rolled rewards in PlayerProgress.currentPlayerProgress.dailyLoginProgress.
 * DailyLoginActive is the entry point. If today is later than the last redeem date, it fills and
 * shows the papers, rolling a new set first when the counter is at day 0. Otherwise it closes at
 * once. redeemDailyLoginBonus works only after the show animation ends. It grants the current
 * day's stored Bonus, stamps the date, advances the counter and saves. It then animates the paper
 * away, shows the rewards popup and closes through _endDailyLogin, which invokes onEndDailyLogin.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyLoginPopUp : MonoBehaviour {

    /// <summary>
    /// Seven rows, one per DAY value in order. resetBonus passes row i to BonusData.getBonusGatcha
    /// and keeps only the first Bonus it returns, so reordering rows changes which day gets which
    /// reward.
    /// </summary>
    public static BonusData[][] DAILY_LOGIN_BONUS_LIST_DATA = new BonusData[][] {
		new BonusData[] {
			new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 25, 50),
		},new BonusData[] {
			new BonusData(100f, new BonusData[] {
					new BonusData(0f, 0, 10, 10),
					new BonusData(0f, 5, 10, 10),
					new BonusData(0f, 10, 10, 10),
				}
				, new float[] { 100
				})
		},new BonusData[] {
			new BonusData(100f, new BonusData[] {
					new BonusData(0f, 1, 7, 7),
					new BonusData(0f, 6, 7, 7),
					new BonusData(0f, 11, 7, 7),
				}
				, new float[] { 100
				})
		},new BonusData[] {
			new BonusData(100f, new BonusData[] {
					new BonusData(0f, 2, 5, 5),
					new BonusData(0f, 7, 5, 5),
					new BonusData(0f, 12, 5, 5),
				}
				, new float[] { 100
				})
		},new BonusData[] {
			new BonusData(100f, new BonusData[] {
					new BonusData(0f, 3, 2, 3),
					new BonusData(0f, 8, 2, 3),
					new BonusData(0f, 13, 2, 3),
					new BonusData(2.5f, 4, 2, 3),
					new BonusData(2.5f, 9, 2, 3),
					new BonusData(2.5f, 14, 2, 3),
				}
				, new float[] { 100
				})
		},new BonusData[] {
			new BonusData(100f, new BonusData[] {
					new BonusData(1f, 15, 1, 2),
					new BonusData(0.1f, 16, 1, 2),
				}
				, new float[] { 100
				})
		},new BonusData[] {
			new BonusData(100f, CurrencyData.CURRENCY_TYPE.XEN, 3, 5),
		}
	};

    /// <summary>
    /// Values 0 to 6 index this table, the saved objectBonus array and dailyLoginDayPaperList, and
    /// are also the values stored in loginBonusDay.
    /// </summary>
    public enum DAY {
        DAY1,
        DAY2,
        DAY3,
        DAY4,
        DAY5,
        DAY6,
        DAY7,
    };

    public Image blackScreen;
    public GameObject dailyLoginPanel = null;
    /// <summary>
    /// Set to DateTime.Today (midnight) when the popup opens. redeemDailyLoginBonus compares
    /// lastLoginBonusRedeemed against this captured value rather than rereading the clock.
    /// </summary>
    public DateTime checkCurrentDateTime;
    public Action onEndDailyLogin;
    public bool animateDisplayDailyLoginIsEnd = false;
    /// <summary>
    /// One paper per DAY index. Both isiPaperBonus and cekActivePaper index it from 0 to 6, so it
    /// needs seven entries.
    /// </summary>
    public DailyLoginDayPaper[] dailyLoginDayPaperList = new DailyLoginDayPaper[7];
    /// <summary>
    /// Starts true so a redeem is refused until DisplayDailyLogin's animation completes and clears
    /// it. Redeeming sets it back to true, so repeated taps grant nothing.
    /// </summary>
    private bool isReedemed = true;

    void Awake() {

	}

    public void DailyLoginActive(Action _onEndDailyLogin) {
        animateDisplayDailyLoginIsEnd = false;
        onEndDailyLogin = _onEndDailyLogin;

        checkCurrentDateTime = DateTime.Today;

        //cek last daily Login > last Redeem maka daily login boleh Redeem
        if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed < checkCurrentDateTime) {
            //cek kalau hari yg di redeem = 0, bearti ganti bonus
            if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == 0) {
                // loginBonusDay is 0 both on first use and after day seven wraps back to DAY1.
                // Only then are new rewards rolled, so one rolled set serves a whole seven-day
                // cycle.
                resetBonus();
                isiPaperBonus();
                cekActivePaper();
                DisplayDailyLogin();
            } else {
                // Mid-cycle the saved rewards are shown as they are, so the papers match what was
                // rolled at the start of the cycle.
                isiPaperBonus();
                cekActivePaper();
                DisplayDailyLogin();
            }
        } else {
            // Already redeemed today: skip straight to the closing animation, which still invokes
            // onEndDailyLogin.
            _endDailyLogin();
        }
    }

    /// <summary>
    /// Indexes rewards[0] for each day, so a row that yields an empty list throws
    /// ArgumentOutOfRangeException. Saves right away, so the roll persists even if the popup closes
    /// before a redeem.
    /// </summary>
    public void resetBonus() {
        Bonus[] objectBonus = new Bonus[7];
        for (int i = (int)DAY.DAY1; i <= (int)DAY.DAY7; i++) {
            List<Bonus> rewards = BonusData.getBonusGatcha(DAILY_LOGIN_BONUS_LIST_DATA[i], false);
            objectBonus[i] = rewards[0];
        }
		PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus = objectBonus;
		SaveLoad.Save();
	}

    /// <summary>
    /// Only a valid bonus whose exact runtime type is BonusItem or BonusCurrency updates its paper.
    /// Items take their sprite from ItemData.DATA by itemKey, and currencies from CurrencyData.DATA
    /// by curType. Any other bonus leaves that paper's sprite and text untouched.
    /// </summary>
    public void isiPaperBonus() {
        for (int i = (int)DAY.DAY1; i <= (int)DAY.DAY7; i++) {
            Bonus objectBonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[i];
            if (objectBonus.bonusType == Bonus.BONUS_TYPE.ITEM && objectBonus.GetType()==typeof(BonusItem) && objectBonus.isValid()) {
                BonusItem bonusItem = (BonusItem)objectBonus;
                dailyLoginDayPaperList[i].setSprite(PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.DATA[bonusItem.itemKey].sSpritePrefab));
                dailyLoginDayPaperList[i].setText(bonusItem.value + "");
            } else if(objectBonus.bonusType == Bonus.BONUS_TYPE.CURRENCY && objectBonus.GetType() == typeof(BonusCurrency) && objectBonus.isValid()) {
                BonusCurrency bonusCur = (BonusCurrency)objectBonus;
                dailyLoginDayPaperList[i].setSprite(PoolObjectUtil.getSpriteFromSpritePrefab(CurrencyData.DATA[(int)bonusCur.curType].sSpritePrefab));
                dailyLoginDayPaperList[i].setText(bonusCur.value + "");
            }
        }
    }

    /// <summary>
    /// Hides every paper before the current day. For example, loginBonusDay 3 (DAY4) hides DAY1 to
    /// DAY3, and day 0 hides none. It only turns papers off, never back on.
    /// </summary>
    public void cekActivePaper() {
        if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY2) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
        }
        else if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY3) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY2].gameObject.SetActive(false);
        }
        else if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY4) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY2].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY3].gameObject.SetActive(false);
        }
        else if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY5) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY2].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY3].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY4].gameObject.SetActive(false);
        }
        else if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY6) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY2].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY3].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY4].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY5].gameObject.SetActive(false);
        }
        else if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay == (int)DAY.DAY7) {
            dailyLoginDayPaperList[(int)DAY.DAY1].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY2].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY3].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY4].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY5].gameObject.SetActive(false);
            dailyLoginDayPaperList[(int)DAY.DAY6].gameObject.SetActive(false);
        }
    }

    public void redeemDailyLoginBonus() {
        // Ignores taps while the show animation is still running.
        if (!animateDisplayDailyLoginIsEnd) {
            return;
        }

        if (isReedemed) {
            return;
        }

        isReedemed = true;

        List<HStringString> listSSpriteBonus = new List<HStringString>();
        List<BonusCharacter> listCharacterGot = new List<BonusCharacter>();

        // Repeats the date check so a redeem only happens when the last redeem is older than the
        // date captured at open.
        if (PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed < checkCurrentDateTime) {
            Bonus bonus;
            // Captured before the switch changes loginBonusDay, so the paper animated below
            // belongs to the day just granted, not the next one.
            DAY bonusDay = (DAY)PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay;
            // Each case grants that day's stored bonus, which also adds entries to
            // listSSpriteBonus for the rewards popup. It then stamps today's date and moves to the
            // next day. A value outside 0 to 6 matches no case and grants nothing.
            switch ((int)bonusDay) {
                case (int)DAY.DAY1:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY1];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY2;
                    break;
                case (int)DAY.DAY2:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY2];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY3;
                    break;
                case (int)DAY.DAY3:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY3];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY4;
                    break;
                case (int)DAY.DAY4:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY4];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY5;
                    break;
                case (int)DAY.DAY5:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY5];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY6;
                    break;
                case (int)DAY.DAY6:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY6];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY7;
                    break;
                // DAY7 wraps to DAY1, which is 0, so the next DailyLoginActive rolls a fresh set
                // through resetBonus.
                case (int)DAY.DAY7:
                    bonus = PlayerProgress.currentPlayerProgress.dailyLoginProgress.objectBonus[(int)DAY.DAY7];
                    SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, listSSpriteBonus, listCharacterGot);
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.lastLoginBonusRedeemed = DateTime.Today;
                    PlayerProgress.currentPlayerProgress.dailyLoginProgress.loginBonusDay = (int)DAY.DAY1;
                    break;
            }
            // Progress is saved before any animation, so the grant and new day survive even if the
            // animation never completes.
            SaveLoad.Save();

            DailyLoginDayPaper paperForAnimate = dailyLoginDayPaperList[(int)bonusDay];
            paperForAnimate.doAnimateDissapear(() => {
                paperForAnimate.gameObject.SetActive(false);
                MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM);
                {
                    // The confirm flag is ignored, so dismissing the rewards popup either way
                    // closes the daily login.
                    SystemManager.ShowAllBonusPopUp(SystemManager.getInstance().languageManager.GetTextValue("DailyLogin.Rewards.PopUp"), listSSpriteBonus, (bool confirm) => {
                        _endDailyLogin();
                    }, null);
                }
            });
        }
        else {
            // Reached when today's reward is already stamped, so it only closes.
            _endDailyLogin();
        }
    }

    /// <summary>
    /// The black screen is made transparent and the panel shrunk to zero before activation, so the
    /// tweens start from hidden. Over 0.25 s the screen fades to alpha 190/255 (about 0.75) and the
    /// panel scales up with easeOutBack. Completion then enables redeeming.
    /// </summary>
    private void DisplayDailyLogin() {
        blackScreen.color = new Color(0, 0, 0, 0);
        dailyLoginPanel.transform.localScale = new Vector3(0f, 0f, 0f);
        transform.gameObject.SetActive(true);
        MusicMixer.playSfx(MusicData.SFX_POPUP_MESSAGE_SHOW);

        LeanTween.value(blackScreen.gameObject, new Color(0, 0, 0, 0), new Color(0, 0, 0, 190f / 255f), 0.25f).setOnUpdateColor(updateColorBlackScreen);
        LeanTween.scale(dailyLoginPanel, new Vector3(1f, 1f, 1f), 0.25f).setEase(LeanTweenType.easeOutBack).setOnComplete(() => {
            animateDisplayDailyLoginIsEnd = true;
            isReedemed = false;
        });
    }

    /// <summary>
    /// Reverses the show over 0.4 s. The object is deactivated and onEndDailyLogin invoked only
    /// after the scale tween completes.
    /// </summary>
    private void _endDailyLogin() {
        LeanTween.value(blackScreen.gameObject, new Color(0, 0, 0, 190f / 255f), new Color(0, 0, 0, 0), 0.4f).setOnUpdateColor(updateColorBlackScreen);
        LeanTween.scale(dailyLoginPanel, new Vector3(0f, 0f, 0f), 0.4f).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
            transform.gameObject.SetActive(false);
            if (onEndDailyLogin != null) onEndDailyLogin();
        });
    }

    /// <summary>
    /// Receives each interpolated colour from the LeanTween.value fades.
    /// </summary>
    void updateColorBlackScreen(Color c) {
        blackScreen.color = c;
    }
}
