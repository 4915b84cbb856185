/*
 * Runs a three-round rock-paper-scissors match against a random opponent and pays out a reward
 * based on rounds won. NextStep is a small state machine over a nullable STEP: null starts a round
 * or, after the last one, shows the result. SELECT waits for PlayerSelectOnClick, which picks the
 * enemy's hand and moves to COUNTDOWN, and the countdown's callback leads to BATTLE and then
 * RESULT, which scores the round and shows the next-round panel. NextRoundOnClick clears the step
 * back to null, so the chain repeats until current_round passes max_round, and ShowResult then
 * rolls the bonus table, saves and animates the summary.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

using System.Collections.Generic;

public class JanKenManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by the number of rounds won, clamped to 0–3, and passed to BonusData.getBonusGatcha
    /// in ShowResult; tiers for more wins hold more entries.
    /// </summary>
    public static BonusData[][] LIST_BONUS = new BonusData[][]
    {
        new BonusData[]
        {
            new BonusData(100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 1, 2),
        },
        new BonusData[]
        {
            new BonusData(100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 3, 5),
            new BonusData(100.0f, new BonusData[]{
                new BonusData(0.0f,0),
                new BonusData(0.0f,5),
                new BonusData(0.0f,10)}, new float[]{ 100.0f }),
        },
        new BonusData[]
        {
            new BonusData(100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 6, 15),
            new BonusData(100.0f, new BonusData[]{
                new BonusData(0.0f,0),
                new BonusData(0.0f,5),
                new BonusData(0.0f,10),
                new BonusData(0.0f,1),
                new BonusData(0.0f,6),
                new BonusData(0.0f,11)}, new float[]{ 100.0f }),
            new BonusData(15.0f, new BonusData[]{
                new BonusData(0.0f,15),
                new BonusData(0.0f,16)}, new float[]{ 100.0f }),
            new BonusData(5.0f, CurrencyData.CURRENCY_TYPE.XEN, 1, 2),
        },
        new BonusData[]
        {
            new BonusData(100.0f, CurrencyData.CURRENCY_TYPE.GOLD, 16, 25),
            new BonusData(100.0f, new BonusData[]{
                new BonusData(0.0f,0),
                new BonusData(0.0f,5),
                new BonusData(0.0f,10),
                new BonusData(0.0f,1),
                new BonusData(0.0f,6),
                new BonusData(0.0f,11)}, new float[]{ 100.0f }),
            new BonusData(100.0f, new BonusData[]{
                new BonusData(0.0f,2),
                new BonusData(0.0f,7),
                new BonusData(0.0f,12),
                new BonusData(0.0f,3),
                new BonusData(0.0f,8),
                new BonusData(0.0f,13),
                new BonusData(0.0f,4),
                new BonusData(0.0f,9),
                new BonusData(0.0f,14)}, new float[]{ 100.0f }),
            new BonusData(25.0f, new BonusData[]{
                new BonusData(0.0f,15),
                new BonusData(0.0f,16)}, new float[]{ 100.0f }),
            new BonusData(10.0f, CurrencyData.CURRENCY_TYPE.XEN, 1, 2),
        }
    };

    
    public Text tapToBattleText;
    public Text playerNameText;
    public Text enemyNameText;
    public Text middleText;
    public GameObject splashPanel;
    public GameObject gamePanel;
    public GameObject nextRoundPanel;
    public GameObject resultPanel;
    public GameObject prizePanel;
    public GameObject prizePanelList;
    public GameObject resetButton;
    public JanKenBulletScoreScript playerBullet;
    public JanKenBulletScoreScript enemyBullet;
    public JanKenBulletScoreScript resultBullet;
    public JanKenPonDisplay batuDisplay;
    public JanKenPonDisplay guntingDisplay;
    public JanKenPonDisplay kertasDisplay;
    public JanKenPonDisplay enemyDisplay;
    public JanKenPonDisplay playerDisplay;

    public Text prizeNote;
    public Text resultText;

    /// <summary>
    /// The initializer reads the static character table when the component is created, and
    /// StartGameOnClick reads it again before each match.
    /// </summary>
    public string enemyName = StoryDialogCharacterData.DATA[1].name;
    public string playerName = "You";

    private enum STEP
    {
        PROLOUGE,
        SELECT,
        COUNTDOWN,
        BATTLE,
        RESULT
    }
    /// <summary>
    /// Null means between rounds: the next NextStep either starts a round or shows the result.
    /// </summary>
    private STEP? current_step = null;

    /// <summary>
    /// max_round and the length of round_player_win must stay equal, since RESULT writes at
    /// current_round - 1 and ShowResult reads every slot.
    /// </summary>
    private int max_round = 3;
    private int current_round = 1;

    private JanKenPonData.JANKENPON player_select = JanKenPonData.JANKENPON.UNKNOWN;
    private JanKenPonData.JANKENPON enemy_select = JanKenPonData.JANKENPON.UNKNOWN;

    /// <summary>
    /// Holds each round's outcome as returned by JanKenPonData.isWin: 1 for a win, 0 for a draw, -1
    /// for a loss. Unplayed rounds stay 0.
    /// </summary>
    private int[] round_player_win = new int[3];

    /// <summary>
    /// Starts the background music, gets the system manager and loads saved data, in that order,
    /// before setting up the splash screen.
    /// </summary>
    void Awake()
    {
        MusicMixer.getMusicPlayer(0).play(MusicData.MUSIC_GAME, 0.25f, 0.25f);
        SystemManager.getInstance();
        SaveLoad.Load();
        StartScene();
    }

    /// <summary>
    /// Starts a fresh match at round 1 with all outcomes cleared, round state reset and both score
    /// bullet rows emptied.
    /// </summary>
    public void ResetGame()
    {
        this.max_round = 3;
        this.current_round = 1;
        this.round_player_win = new int[3];
        ResetRound();
        this.playerBullet.clearAll();
        this.enemyBullet.clearAll();
    }

    /// <summary>
    /// Returns to the between-rounds state: neither side has a hand, both reveal images are blank
    /// and hidden, and the three choice buttons and the next-round panel are hidden and not
    /// clickable.
    /// </summary>
    public void ResetRound()
    {
        this.current_step = null;
        this.player_select = JanKenPonData.JANKENPON.UNKNOWN;
        this.enemy_select = JanKenPonData.JANKENPON.UNKNOWN;
        this.enemyDisplay.switchDisplay(JanKenPonData.JANKENPON.UNKNOWN);
        this.playerDisplay.switchDisplay(JanKenPonData.JANKENPON.UNKNOWN);
        this.nextRoundPanel.SetActive(false);
        this.nextRoundPanel.GetComponent<Button>().interactable = false;
        this.batuDisplay.gameObject.SetActive(false);
        this.batuDisplay.GetComponent<Button>().interactable = false;
        this.guntingDisplay.gameObject.SetActive(false);
        this.guntingDisplay.GetComponent<Button>().interactable = false;
        this.kertasDisplay.gameObject.SetActive(false);
        this.kertasDisplay.GetComponent<Button>().interactable = false;
        this.enemyDisplay.gameObject.SetActive(false);
        this.playerDisplay.gameObject.SetActive(false);
    }

    public void ShowResult()
    {
        this.gamePanel.SetActive(false);
        int total_win = 0;
        // Counts only outcomes equal to 1, so draws add nothing. Every result bullet starts EMPTY
        // so the timed reveal below can fill it.
        for (int i = 0; i < this.round_player_win.Length; i++)
        {
            if (this.round_player_win[i] == 1)
                total_win++;
            this.resultBullet.setBullet(i + 1, JanKenBulletScoreScript.JANKEN_BULLET.EMPTY);
        }
        // The result text is picked by win count: 0, 1, 2, or 3 and up.
        if (total_win <= 0)
        {
            resultText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.Result.Null Win");
        }
        else if (total_win <= 1)
        {
            resultText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.Result.Eins Win");
        }
        else if (total_win <= 2)
        {
            resultText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.Result.Zwei Win");
        }
        else
        {
            resultText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.Result.Drei Win");
        }
        this.prizeNote.text = SystemManager.getTranslateText("Arcade.Janken.Manager.Result.Reward");
        List<HStringString> bonus_list_temp = new List<HStringString>();
        // For example, two wins select LIST_BONUS[2]. Each returned bonus is added to progress,
        // and its icon key and text are collected in bonus_list_temp for display.
        List<Bonus> getBonus = BonusData.getBonusGatcha(LIST_BONUS[Mathf.Clamp(total_win, 0, 3)],false);
        foreach (Bonus bonus in getBonus)
        {
            SystemManagerCharacter.addBonusToProgressExceptCharacter(bonus, bonus_list_temp);
        }

        // Destroy takes effect at the end of the frame, so old prize icons can be removed while
        // iterating the children.
        foreach (Transform child in prizePanelList.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (HStringString hSS in bonus_list_temp)
        {
            // Makes one icon per collected bonus: sValue names both the object and its sprite, and
            // s2Value becomes its text. The scale is reset to 1 after reparenting.
            GameObject g_item = Instantiate(PoolObjectUtil.createObject(PopUpMessageItemIconContainer.sPrefab)) as GameObject;
            g_item.name = hSS.sValue;
            g_item.transform.SetParent(this.prizePanelList.transform);
            g_item.transform.localScale = new Vector3(1f, 1f, 1f);
            g_item.GetComponent<PopUpMessageItemIconContainer>().setSprite(PoolObjectUtil.getSpriteFromSpritePrefab(hSS.sValue));
            g_item.GetComponent<PopUpMessageItemIconContainer>().setText(hSS.s2Value);
        }

        // Progress is saved before any animation starts. The prize panel, reset button and result
        // text stay hidden until the tweens below show them.
        SaveLoad.Save();
        this.prizePanel.SetActive(false);
        this.resetButton.SetActive(false);
        this.resultText.gameObject.SetActive(false);
        this.resultPanel.SetActive(true);
        // A 0-to-0 value tween serves only as a timer, so bullets for i = 0, 1, 2 appear after
        // 0.25, 0.75 and 1.25 seconds, each with the sound for its outcome. num copies i so each
        // callback reads its own round rather than the loop's final value.
        for (int i = 0; i < this.round_player_win.Length; i++)
        {
            int num = i;
            LeanTween.value(this.resultBullet.gameObject, 0.0f, 0.0f, 0.5f * i + 0.25f).setOnComplete(() =>
            {
                this.resultBullet.setBullet(num + 1, (this.round_player_win[num] == 0) ? JanKenBulletScoreScript.JANKEN_BULLET.DRAW : ((this.round_player_win[num] == 1) ? JanKenBulletScoreScript.JANKEN_BULLET.WIN : JanKenBulletScoreScript.JANKEN_BULLET.LOSE));
                if (this.round_player_win[num] == 0)
                {
                    MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_DRAW, 1f);
                }
                else if (this.round_player_win[num] == 1)
                {
                    MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_WIN, 0.8f);
                }
                else
                {
                    MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_LOSE, 1f);
                }
            });


        }
        // The result text grows to 1.3 over 2 seconds while still hidden, then appears and shrinks
        // to 1 over 0.4 seconds. After another 0.25 seconds, the prize panel and reset button show
        // with a sound.
        LeanTween.scale(this.resultText.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 2).setOnComplete(() =>
        {

            this.resultText.gameObject.SetActive(true);
            LeanTween.scale(this.resultText.gameObject, new Vector3(1f, 1f, 1f), 0.4f).setOnComplete(() =>
            {
                LeanTween.value(this.resultText.gameObject, 0.0f, 0.0f, 0.25f).setOnComplete(() =>
                {
                    MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM, 1f);
                    prizePanel.SetActive(true);
                    this.resetButton.SetActive(true);
                });
            });
        });
    }

    /// <summary>
    /// Some steps call NextStep again at once, so one call can pass through several states.
    /// </summary>
    public void NextStep()
    {
        if (!this.current_step.HasValue)
        {
            // After round 3's RESULT, current_round is 4, so the next call here shows the result
            // instead of a round.
            if(this.current_round > max_round)
            {
                ShowResult();

            }else
            {
                this.current_step = STEP.PROLOUGE;
                this.middleText.text = string.Format(SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.Round"), this.current_round);
                NextStep();
            }
        }
        else
        {
            switch (this.current_step)
            {
                case STEP.PROLOUGE:
                    this.current_step = STEP.SELECT;
                    NextStep();
                    break;
                // The flow stops here: the three choice buttons are shown and enabled, and nothing
                // moves on until PlayerSelectOnClick.
                case STEP.SELECT:
                    Debug.Log("SELECT");
                    this.middleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.YourChoice");
                    this.batuDisplay.gameObject.SetActive(true);
                    this.batuDisplay.GetComponent<Button>().interactable = true;
                    this.guntingDisplay.gameObject.SetActive(true);
                    this.guntingDisplay.GetComponent<Button>().interactable = true;
                    this.kertasDisplay.gameObject.SetActive(true);
                    this.kertasDisplay.GetComponent<Button>().interactable = true;
                    break;
                case STEP.COUNTDOWN:
                    // Counts 3, 2, 1 at 0.5 seconds each, then moves to BATTLE in the callback
                    // about 1.5 seconds later.
                    countdown(3, () => {
                        this.current_step = STEP.BATTLE;
                        NextStep();
                    });
                    break;
                // Only the enemy image is set here; the player image was set when the choice was
                // clicked.
                case STEP.BATTLE:
                    this.enemyDisplay.gameObject.SetActive(true);
                    this.playerDisplay.gameObject.SetActive(true);
                    this.enemyDisplay.switchDisplay(this.enemy_select);
                    this.current_step = STEP.RESULT;
                    NextStep();
                    break;
                case STEP.RESULT:
                    // For example, player BATU against enemy GUNTING gives 1, a win.
                    int win_result = JanKenPonData.isWin(this.player_select, this.enemy_select);
                    this.round_player_win[(this.current_round - 1)] = win_result;
                    if (win_result == 0)
                    {
                        this.middleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.Draw");
                        this.playerBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.DRAW);
                        this.enemyBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.DRAW);
                        MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_DRAW, 1f);
                    }
                    else if (win_result == 1)
                    {
                        this.middleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.Win");
                        this.playerBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.WIN);
                        this.enemyBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.LOSE);
                        MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_WIN, 0.8f);
                    }
                    else
                    {
                        this.middleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.Lose");
                        this.playerBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.LOSE);
                        this.enemyBullet.setBullet(this.current_round, JanKenBulletScoreScript.JANKEN_BULLET.WIN);
                        MusicMixer.playSfx(MusicData.SFX_ARCADE_JANKEN_LOSE, 1f);
                    }
                    // Incremented here so that the NextStep after NextRoundOnClick sees the
                    // following round or the end of the match.
                    this.current_round++;
                    this.nextRoundPanel.SetActive(true);
                    this.nextRoundPanel.GetComponent<Button>().interactable = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Shows i, snaps the text to scale 1, grows it to 1.3 over 0.5 seconds, snaps it back and
    /// recurses with i - 1. afterCd runs once i reaches 0, so for i = 3 it runs after three steps.
    /// </summary>
    private void countdown(int i, Action afterCd)
    {
        middleText.text = i + "..";
        LeanTween.scale(middleText.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.0f);
        LeanTween.scale(middleText.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.5f).setOnComplete(() =>
        {
            LeanTween.scale(middleText.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.0f);
            i--;
            if (i > 0)
            {
                countdown(i, afterCd);
            }
            else
            {
                afterCd();
            }
        });
    }

    /// <summary>
    /// Called from Awake, so the splash shows the default names while the game, result and
    /// next-round panels are hidden.
    /// </summary>
    public void StartScene()
    {
        loadSubtitle();
        this.splashPanel.SetActive(true);
        this.gamePanel.SetActive(false);
        this.resultPanel.SetActive(false);
        this.nextRoundPanel.SetActive(false);
        this.nextRoundPanel.GetComponent<Button>().interactable = false;
        ResetGame();
    }

    /// <summary>
    /// Refreshes both names, resets the match, swaps the splash for the game panel and starts round
    /// 1.
    /// </summary>
    public void StartGameOnClick()
    {
        this.enemyName = StoryDialogCharacterData.DATA[1].name;
        this.playerName = SystemManager.getTranslateText("Arcade.Janken.Manager.playerName");
        loadSubtitle();

        this.ResetGame();
        this.splashPanel.SetActive(false);
        this.gamePanel.SetActive(true);
        this.NextStep();
    }

    public void BackButtonOnClick(bool confirm)
    {
        if(confirm)
        {
        }else
        {
            _BackButtonOnClick();
        }
    }

    public void InfoButtonOnClick()
    {
    }

    /// <summary>
    /// Stops the first music player and loads the BeforeGame scene.
    /// </summary>
    private void _BackButtonOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("BeforeGame");
    }

    /// <summary>
    /// ResetRound sets the step back to null, so the following NextStep starts the next round or
    /// shows the result.
    /// </summary>
    public void NextRoundOnClick()
    {
        this.nextRoundPanel.GetComponent<Button>().interactable = false;
        this.nextRoundPanel.SetActive(false);
        this.ResetRound();
        this.NextStep();
    }

    public void PlayerSelectOnClick(int _s)
    {
        // Ignored outside SELECT, so extra clicks after a choice do nothing.
        if (current_step == STEP.SELECT)
        {            
            this.batuDisplay.GetComponent<Button>().interactable = false;
            this.guntingDisplay.GetComponent<Button>().interactable = false;
            this.kertasDisplay.GetComponent<Button>().interactable = false;
            this.batuDisplay.gameObject.SetActive(false);
            this.guntingDisplay.gameObject.SetActive(false);
            this.kertasDisplay.gameObject.SetActive(false);
            JanKenPonData.JANKENPON jankenPonSelect;
            // 1 is BATU, 2 is GUNTING and 3 is KERTAS. Any other value falls to default, which
            // shares case 1 and picks BATU.
            switch (_s)
            {
                default:
                case 1:
                    this.playerDisplay.switchDisplay(JanKenPonData.JANKENPON.BATU);
                    jankenPonSelect = JanKenPonData.JANKENPON.BATU;
                    break;
                case 2:
                    this.playerDisplay.switchDisplay(JanKenPonData.JANKENPON.GUNTING);
                    jankenPonSelect = JanKenPonData.JANKENPON.GUNTING;
                    break;
                case 3:
                    this.playerDisplay.switchDisplay(JanKenPonData.JANKENPON.KERTAS);
                    jankenPonSelect = JanKenPonData.JANKENPON.KERTAS;
                    break;
            }

            this.player_select = jankenPonSelect;
            this.middleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.WaitingOpponent");
            // AIEnemySelect already calls afterSelect and moves to COUNTDOWN, so the second call
            // finds the step past SELECT and does nothing.
            this.AIEnemySelect();
            this.afterSelect();
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper one, so 1 to 3 come up with equal chance and
    /// the default branch is never taken.
    /// </summary>
    private void AIEnemySelect()
    {
        JanKenPonData.JANKENPON selectAI;

        switch (UnityEngine.Random.Range(1, 4))
        {
            default:
            case 1:
                selectAI = JanKenPonData.JANKENPON.BATU;
                break;
            case 2:
                selectAI = JanKenPonData.JANKENPON.GUNTING;
                break;
            case 3:
                selectAI = JanKenPonData.JANKENPON.KERTAS;
                break;
        }

        enemy_select = selectAI;
        this.afterSelect();
    }

    /// <summary>
    /// Moves to COUNTDOWN only when both hands are chosen and the step is still SELECT. The step
    /// check keeps a repeated call from starting a second countdown.
    /// </summary>
    private void afterSelect()
    {
        if ((this.player_select != JanKenPonData.JANKENPON.UNKNOWN) && (this.enemy_select != JanKenPonData.JANKENPON.UNKNOWN))
        {
            if (this.current_step == STEP.SELECT)
            {
                this.current_step = STEP.COUNTDOWN;
                this.NextStep();
            }
        }
    }

    /// <summary>
    /// Writes the names from the fields and clears the middle text, so the name fields must be set
    /// before this call.
    /// </summary>
    private void loadSubtitle()
    {
        this.tapToBattleText.text = SystemManager.getTranslateText("Arcade.Janken.Manager.MiddleText.tapToBattle");
        this.playerNameText.text = this.playerName;
        this.enemyNameText.text = this.enemyName;
        this.middleText.text = string.Empty;
    }
}
