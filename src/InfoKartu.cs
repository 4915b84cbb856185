/*
 * Handles clicks on one card of the pairs game through the PairsManager on myManager. Each click
 * first calls cekFlipCard, then goes on only while the manager's _go is true and this card is not
 * yet open. It then moves the back image down, stores the card as tempCard1 or tempCard2, raises
 * the manager's open count, plays a flip sound and triggers Open on the animator.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InfoKartu : MonoBehaviour {
    public int tipeKartu;
    public Image frontCard;
    public Image backCard;
    public Image frontImageCard;
    public GameObject myManager;
    public GameObject bCard;
    public GameObject fCard;
    /// <summary>
    /// Set once this card opens, so later clicks on it are ignored; nothing here clears it.
    /// </summary>
    public bool cekPosKartu;
    private Animator animator;

    void Awake()
    {
        animator = gameObject.GetComponent<Animator>();
    }

    void Update () {
		
	}

    public void CardSelectOnClick()
    {
        if (myManager != null)
        {
            myManager.GetComponent<PairsManager>().cekFlipCard();
            if (myManager.GetComponent<PairsManager>()._go == true)
            {
                if (!cekPosKartu)
                {
                    // Later UI siblings draw on top, so moving bCard from index 1 to 0 puts it
                    // beneath its sibling. An open count of 0 fills tempCard1 and a count of 1
                    // fills tempCard2; at 2 or more, a click does nothing.
                    if (bCard.transform.GetSiblingIndex() == 1 && myManager.GetComponent<PairsManager>().jumlahKartuTerbuka == 0)
                    {
                        bCard.transform.SetSiblingIndex(0);
                        cekPosKartu = true;
                        myManager.GetComponent<PairsManager>().jumlahKartuTerbuka++;
                        myManager.GetComponent<PairsManager>().tempCard1 = gameObject;
                        MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_FLIP,1f);
                        if (animator != null)
                        {
                            animator.SetTrigger("Open");
                        }
                    }
                    else if (bCard.transform.GetSiblingIndex() == 1 && myManager.GetComponent<PairsManager>().jumlahKartuTerbuka == 1)
                    {
                        bCard.transform.SetSiblingIndex(0);
                        cekPosKartu = true;
                        myManager.GetComponent<PairsManager>().jumlahKartuTerbuka++;
                        myManager.GetComponent<PairsManager>().tempCard2 = gameObject;
                        // The second card's flip sound plays only when both slots are set, right
                        // after infoOpenCard runs.
                        if (myManager.GetComponent<PairsManager>().tempCard1 != null && myManager.GetComponent<PairsManager>().tempCard2 != null)
                        {
                            myManager.GetComponent<PairsManager>().infoOpenCard();
                            MusicMixer.playSfx(MusicData.SFX_ARCADE_PAIRS_FLIP,1f);
                        }
                        if (animator != null)
                        {
                            animator.SetTrigger("Open");
                        }
                    }
                }
            }
        }
    }
}
