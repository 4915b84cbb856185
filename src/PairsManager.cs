/*
 * Runs a card-matching mini game in which sixteen cards, eight faces used twice each, are shuffled
 * onto a 4×4 grid and turned up two at a time. The two face-up cards and the open-card count live
 * in public fields; this class reads and clears them but never fills them. infoOpenCard judges
 * each pair after a short delay, scoring matches by streak and counting misses. Play ends when the
 * board is cleared or on the fifth miss, and showResult then maps the static score to a reward
 * tier and grants and lists the rolled bonuses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LTData = LTDescr;
using UnityEngine.UI;

public class PairsManager : MonoBehaviour
{
    /// <summary>
    /// streakCount counts consecutive matches and a miss zeroes it. CardOnField is 16 after a deal
    /// and drops by 2 per match.
    /// </summary>
    private int indexPosisi, randomIndexNumber, streakCount, CardOnField;

    public GameObject[] card;
    /// <summary>
    /// Sixteen local positions forming four rows (y 240, 70, -100, -270) of four columns; drawCard
    /// fills each one exactly once, in random order.
    /// </summary>
    private Vector2[] PosKartu = new Vector2[] { new Vector2(-218f, 240f), new Vector2(-81f, 240f), new Vector2(64f, 240f), new Vector2(210f,240f),
                                                 new Vector2(-218f, 70f), new Vector2(-81f, 70f), new Vector2(64f, 70f), new Vector2(210f,70f),
                                                 new Vector2(-218f, -100f), new Vector2(-81f, -100f), new Vector2(64f, -100f), new Vector2(210f,-100f),
                                                 new Vector2(-218f, -270f), new Vector2(-81f, -270f), new Vector2(64f, -270f), new Vector2(210f,-270f) };

    /// <summary>
    /// Needs at least 16 sprites, because card face indices are drawn from 0 to 15.
    /// </summary>
    public List<Sprite> listSpriteFrontImageCard = new List<Sprite>();
    /// <summary>
    /// After a deal it holds 16 entries, each chosen face index twice, and entry i is the face of
    /// the i-th card placed.
    /// </summary>
    private List<int> spriteFrontImageNumber = new List<int>();
    public GameObject splashPanel, gamePanel, resultPanel, prizePanelList;
    public ChanceScript chScript;

    /// <summary>
    /// cekFlipCard sets this true for any open-card count other than two, and false at exactly two.
    /// </summary>
    [HideInInspector]
    public bool _go = false;
    /// <summary>
    /// Set when the board is cleared or on the fifth miss; checkGameObjective shows the result only
    /// while this is true.
    /// </summary>
    [HideInInspector]
    public bool endGame = false;
    [HideInInspector]
    public GameObject tempCard1, tempCard2;
    [HideInInspector]
    public int jumlahKartuTerbuka, chanceCount;
    [HideInInspector]
    public Transform fieldParent;

    /// <summary>
    /// One bonus list per reward tier, indexed by showResult: tier 0 for scores 0–49, 1 for 50–99,
    /// 2 for 100–199, 3 for 200–299 and 4 for exactly 300. The whole tier list is handed to
    /// BonusData.getBonusGatcha.
    /// </summary>
    public static BonusData[][] LIST_BONUS = new BonusData[][] {
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 1, 5), //Bonus Gold
        },
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 6, 10),//Bonus Gold
            new BonusData(100f,//Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 0),
                    new BonusData(0, 5),
                    new BonusData(0, 10)
                },
                new float[] { 100 }//Jumlah Choice
            ),
            new BonusData(  //15 Persen 1 Gola Telur
                15,
                new BonusData[] { new BonusData(0, 15), new BonusData(0, 16) }
                , new float[] { 100 }
            ),
            new BonusData(1, CurrencyData.CURRENCY_TYPE.XEN, 1, 2) //Bonus Xen
        },
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 11, 15),//Bonus Gold
            new BonusData(100f, //Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 0),
                    new BonusData(0, 5),
                    new BonusData(0, 10),
                    new BonusData(0, 1),
                    new BonusData(0, 6),
                    new BonusData(0, 11),
                },
                new float[] { 100, 100 }//Jumlah Choice
            ),
            new BonusData(  //15 Persen 1 Gola Telur
                15,
                new BonusData[] { new BonusData(0, 15), new BonusData(0, 16) }
                , new float[] { 100 }
            ),
            new BonusData(1, CurrencyData.CURRENCY_TYPE.XEN, 1, 2) //Bonus Xen
        },
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 1, 15), //Bonus Gold
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 16, 25), //Bonus Gold
            new BonusData(100f, //Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 0),
                    new BonusData(0, 5),
                    new BonusData(0, 10),
                    new BonusData(0, 1),
                    new BonusData(0, 6),
                    new BonusData(0, 11),
                },
                new float[] { 100, 100 }//Jumlah Choice
            ),
            new BonusData(100f, //Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 2),
                    new BonusData(0, 7),
                    new BonusData(0, 12),
                    new BonusData(0, 3),
                    new BonusData(0, 8),
                    new BonusData(0, 13),
                    new BonusData(0, 4),
                    new BonusData(0, 9),
                    new BonusData(0, 14)
                },
                new float[] { 100 }//Jumlah Choice
            ),
            new BonusData(  //25 Persen 1 Gola Telur
                25,
                new BonusData[] { new BonusData(0, 15), new BonusData(0, 16) }
                , new float[] { 100 }
            ),
            new BonusData(5, CurrencyData.CURRENCY_TYPE.XEN, 1, 2) //Bonus Xen
        },
        new BonusData[] {
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 5, 15), //Bonus Gold
            new BonusData(100f, CurrencyData.CURRENCY_TYPE.GOLD, 26, 50), //Bonus Gold
            new BonusData(100f, //Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 0),
                    new BonusData(0, 5),
                    new BonusData(0, 10),
                    new BonusData(0, 1),
                    new BonusData(0, 6),
                    new BonusData(0, 11),
                },
                new float[] { 100, 100 }//Jumlah Choice
            ),
            new BonusData(100f, //Bonus Pet Food 1 - 10
                new BonusData[] {
                    new BonusData(0, 2),
                    new BonusData(0, 7),
                    new BonusData(0, 12),
                    new BonusData(0, 3),
                    new BonusData(0, 8),
                    new BonusData(0, 13),
                    new BonusData(0, 4),
                    new BonusData(0, 9),
                    new BonusData(0, 14)
                },
                new float[] { 100, 100 }//Jumlah Choice
            ),
            new BonusData(  //75 Persen 1 Gola Telur
                75,
                new BonusData[] { new BonusData(0, 15), new BonusData(0, 16) }
                , new float[] { 100 }
            ),
            new BonusData(15, CurrencyData.CURRENCY_TYPE.XEN, 1, 2) //Bonus Xen
        }
    };

    void Awake()
    {
        this.startScene();
    }

    void update()
    {
    }

    /// <summary>
    /// Reloads saved progress, then shows only the splash panel; no cards exist until
    /// startGameOnClick deals them.
    /// </summary>
    public void startScene()
    {
        SaveLoad.Load();
        // The score is static and outlives the scene: a new visit starts from 0.
        PairsScoreScript.score = 0;

        splashPanel.SetActive(true);
        gamePanel.SetActive(false);
        resultPanel.SetActive(false);
    }

    public void startGameOnClick()
    {
        splashPanel.SetActive(false);
        gamePanel.SetActive(true);

        drawCard();
    }

    /// <summary>
    /// Builds the deck in three steps: pick eight distinct faces, shuffle them, then place each
    /// card on a distinct random grid slot.
    /// </summary>
    public void drawCard()
    {
        // Each pass retries until it draws a face index from 0–15 that is not yet used, then adds
        // it twice, giving 8 pairs in 16 entries.
        for (int i = 0; i < 8; i++)
        {
            randomIndexNumber = Random.Range(0, 16);
            while (spriteFrontImageNumber.Contains(randomIndexNumber))
            {
                randomIndexNumber = Random.Range(0, 16);
            }
            for (int j = 0; j < 2; j++)
            {

                spriteFrontImageNumber.Add(randomIndexNumber);

            }

        }

        // Fisher–Yates shuffle: position a swaps with a random position from a to the end, so
        // [3,3,9,9] might become [9,3,3,9].
        for (int a = 0; a < spriteFrontImageNumber.Count; a++)
        {
            int temp = spriteFrontImageNumber[a];

            int randomIndex = Random.Range(a, spriteFrontImageNumber.Count);
            spriteFrontImageNumber[a] = spriteFrontImageNumber[randomIndex];
            spriteFrontImageNumber[randomIndex] = temp;
        }

        List<int> resultlist = new List<int>();
        // Slots are drawn without repeats by retrying, so the 16 cards fill the 16 grid slots once
        // each. Each card's face comes from the shuffled list at the same index.
        for (int index = 0; index < 16; index++)
        {
            indexPosisi = Random.Range(0, 16);
            while (resultlist.Contains(indexPosisi))
            {
                indexPosisi = Random.Range(0, 16);
            }
            resultlist.Add(indexPosisi);

            GameObject tempObj = Instantiate(Resources.Load("Prefabs/Arcade/CardGobj")) as GameObject;
            tempObj.transform.SetParent(fieldParent);

            tempObj.transform.localPosition = PosKartu[indexPosisi];
            tempObj.transform.localScale = new Vector3(1, 1, 1);

            // Each card gets a reference back to this manager and to its front (child 0) and back
            // (child 1), so the prefab must keep that child order.
            tempObj.GetComponent<InfoKartu>().myManager = this.gameObject;

            tempObj.GetComponent<InfoKartu>().fCard = tempObj.transform.GetChild(0).gameObject;
            tempObj.GetComponent<InfoKartu>().bCard = tempObj.transform.GetChild(1).gameObject;

            // tipeKartu is the face index, and two cards match exactly when their values are
            // equal.
            tempObj.GetComponent<InfoKartu>().tipeKartu = spriteFrontImageNumber[index];
            tempObj.GetComponent<InfoKartu>().frontImageCard.sprite = listSpriteFrontImageCard[tempObj.GetComponent<InfoKartu>().tipeKartu];

            CardOnField++;
        }
    }

    public void cekFlipCard()
    {
        if (this.jumlahKartuTerbuka != 2)
        {
            this._go = true;
        }
        else if (this.jumlahKartuTerbuka == 2)
        {
            this._go = false;
        }
    }

    /// <summary>
    /// A zero-to-zero LeanTween value serves as a 0.5 s timer, so both faces stay visible before
    /// judging. The tween is tied to this object, which lets resetGame cancel it.
    /// </summary>
    public void infoOpenCard()
    {
        LeanTween.value(this.gameObject, 0, 0, 0.5f).setOnComplete(delegate ()
        {
            // On a match both cards are destroyed. The streak grows before scoring, so the first
            // match in a row counts as streak 1, and clearing the last pair ends the game.
            if (this.tempCard1.GetComponent<InfoKartu>().tipeKartu == this.tempCard2.GetComponent<InfoKartu>().tipeKartu)
            {
                Destroy(this.tempCard1, 0f);
                Destroy(this.tempCard2, 0f);
                this.tempCard1 = null;
                this.tempCard2 = null;
                this.jumlahKartuTerbuka = 0;
                this.streakCount++;
                this.CardOnField -= 2;

                this.hitungScore();

                if (this.CardOnField == 0)
                {
                    this.endGame = true;
                }
                this.checkGameObjective();
            }
            
            else if (this.tempCard1.GetComponent<InfoKartu>().tipeKartu != this.tempCard2.GetComponent<InfoKartu>().tipeKartu)
            {
                // Moving the front to sibling index 0 puts it behind the back object, since later
                // UI siblings draw on top, which turns the card face down again.
                this.tempCard1.GetComponent<InfoKartu>().fCard.transform.SetSiblingIndex(0);
                this.tempCard1.GetComponent<InfoKartu>().cekPosKartu = false;

                this.tempCard2.GetComponent<InfoKartu>().fCard.transform.SetSiblingIndex(0);
                this.tempCard2.GetComponent<InfoKartu>().cekPosKartu = false;

                this.tempCard1 = null;
                this.tempCard2 = null;
                this.jumlahKartuTerbuka = 0;
                // A miss resets the streak, so the next match scores 10 again.
                this.streakCount = 0;
                this.chanceCount++;

                MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_WRONGFLIP, 1f);

                // chScript is passed the running miss count from 1 to 5, and the fifth miss also
                // ends the game and shows the result.
                if (this.chanceCount == 1)
                {
                    this.chScript.controlX(1);
                }
                else if (this.chanceCount == 2)
                {
                    this.chScript.controlX(2);
                }
                else if (this.chanceCount == 3)
                {
                    this.chScript.controlX(3);
                }
                else if (this.chanceCount == 4)
                {
                    this.chScript.controlX(4);
                }
                else if (this.chanceCount == 5)
                {
                    this.chScript.controlX(5);
                    this.endGame = true;

                    this.checkGameObjective();
                }
            }
            
        });
    }

    /// <summary>
    /// Clears state for a new round: a pair still waiting to be judged is dropped, score, streak,
    /// misses and card count go to zero and every dealt card is destroyed.
    /// </summary>
    public void resetGame()
    {
        // Cancelling the pending judgement timer first stops its callback from later firing on the
        // card references nulled below.
        LeanTween.cancel(this.gameObject);
        tempCard1 = null;
        tempCard2 = null;
        this._go = false;
        this.endGame = false;
        this.chScript.controlX(0);
        this.streakCount = 0;
        this.chanceCount = 0;
        this.CardOnField = 0;
        PairsScoreScript.score = 0;

        // The next drawCard reads this list from index 0 and skips faces already in it, so it has
        // to start empty.
        this.spriteFrontImageNumber.Clear();

        // Dealt cards are removed by destroying every child of the game panel's third child.
        // Destroy takes effect at frame end, so the children stay enumerable during this loop.
        foreach (Transform child in gamePanel.transform.GetChild(2))
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Adds 10 points per streak step, capped at 50. An unbroken run of all eight matches scores 10
    /// + 20 + 30 + 40 + 4 × 50 = 300, the maximum and the only way to reach tier 4.
    /// </summary>
    public void hitungScore()
    {
        if (this.streakCount <= 1)
        {
            PairsScoreScript.score += 10;

            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_STREAK1, 1f);
        }
        else if (this.streakCount == 2)
        {
            PairsScoreScript.score += 20;

            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_STREAK2, 1f);
        }
        else if (this.streakCount == 3)
        {
            PairsScoreScript.score += 30;

            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_STREAK3, 1f);
        }
        else if (this.streakCount == 4)
        {
            PairsScoreScript.score += 40;

            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_STREAK4, 1f);
        }
        else if (this.streakCount > 4)
        {
            PairsScoreScript.score += 50;

            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_STREAK5, 1f);
        }
    }

    /// <summary>
    /// showResult rolls and saves the rewards before the result panel appears.
    /// </summary>
    public void checkGameObjective()
    {
        if (this.endGame)
        {
            this.showResult();
            resultPanel.SetActive(true);
        }
    }

    public void BackButtonOnClick(bool confirm)
    {
        if (confirm)
        { }
        else
            _BackButtonOnClick();
    }
    /// <summary>
    /// Clears the round, then reloads progress and returns to the splash panel. The reward rows
    /// from the last result stay until showResult replaces them.
    /// </summary>
    private void _BackButtonOnClick()
    {
        resetGame();
        this.startScene();
        
    }

    /// <summary>
    /// Stops music player 0, passing 0.25, and loads the BeforeGame scene; nothing is saved here.
    /// </summary>
    public void HomeButtonOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("BeforeGame");
    }

    /// <summary>
    /// Fungsi ini akan menampilkan hasil game
    /// </summary>
    public void showResult()
    {
        float chanceRandom = Random.Range(100f, 0);

        List<BonusData> bonusTemp = new List<BonusData>();

        // Maps the score onto a LIST_BONUS tier; for example, 120 falls in 100–199 and picks tier
        // 2.
        int indexBonus = 0;
        if (PairsScoreScript.score >= 0 && PairsScoreScript.score <= 49)
        {
            indexBonus = 0;
        }
        else if (PairsScoreScript.score >= 50 && PairsScoreScript.score <= 99)
        {
            indexBonus = 1;
        }
        else if (PairsScoreScript.score >= 100 && PairsScoreScript.score <= 199)
        {
            indexBonus = 2;
        }
        else if (PairsScoreScript.score >= 200 && PairsScoreScript.score <= 299)
        {
            indexBonus = 3;
        }
        else if (PairsScoreScript.score == 300)
        {
            indexBonus = 4;
        }

        List<HStringString> rewardItemResult = new List<HStringString>();
        List<BonusCharacter> lEggBonusResult = new List<BonusCharacter>();

        // The tier's bonuses are rolled, and each result is applied through
        // addBonusToProgressExceptCharacter, which fills the reward and egg lists.
        List<Bonus> lb = BonusData.getBonusGatcha(LIST_BONUS[indexBonus], false);
        foreach (Bonus b in lb)
        {
            SystemManagerCharacter.addBonusToProgressExceptCharacter(b, rewardItemResult, lEggBonusResult);
        }

        //Remove game object
        foreach (Transform child in prizePanelList.transform)
        {
            Destroy(child.gameObject);
        }
        // Each row uses sValue as both its name and the path of an icon prefab, and s2Value as its
        // label. The icon object is created only to copy its Image sprite and is destroyed at
        // once; if creation gives null, the sprite stays null.
        foreach (HStringString s in rewardItemResult)
        {
            GameObject reward = Instantiate(Resources.Load("Prefabs/Arcade/PairsRewardItem")) as GameObject;
            reward.name = s.sValue;
            reward.transform.SetParent(prizePanelList.transform);
            reward.transform.localScale = new Vector3(1, 1, 1);

            GameObject iconObj = Instantiate(PoolObjectUtil.createObject(s.sValue)) as GameObject;
            Sprite sr = null;
            if (iconObj != null)
            {
                sr = iconObj.GetComponent<Image>().sprite;
                Destroy(iconObj);
            }
            
            reward.GetComponent<PopUpMessageItemIconContainer>().setSprite(sr);
            reward.GetComponent<PopUpMessageItemIconContainer>().setText(s.s2Value);
        }

        // Saves once, after every bonus has been applied.
        SaveLoad.Save();
    }
}
