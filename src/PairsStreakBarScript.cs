/*
 * Mirrors the shared Pairs score as a progress bar, recomputed every frame. The score ranges that
 * pick the reward tier in PairsManager also pick the fill fraction here. Each tier also switches
 * on a band of five child objects, starting one index higher than the tier below.
 */
using UnityEngine;
using UnityEngine.UI;

public class PairsStreakBarScript : MonoBehaviour {

    public GameObject scoreBarFill;


    /// <summary>
    /// Starts empty; the first Update overwrites it with at least 0.09.
    /// </summary>
    void Awake () {
        scoreBarFill.GetComponent<Image>().fillAmount = 0; 
    }
    
    void Update () {
        streakBarCheckPoint();
    }

    /// <summary>
    /// Children are only switched on here, so bands from lower tiers stay on as the score rises. At
    /// a score of 120 the fill is 0.55 and children 5 to 9 are enabled. The object needs at least
    /// 12 children, since the top tier touches index 11.
    /// </summary>
    public void streakBarCheckPoint() {
        if(PairsScoreScript.score >= 0 && PairsScoreScript.score <= 49 ) {
            scoreBarFill.GetComponent<Image>().fillAmount  = 0.09f;

            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(4).gameObject.SetActive(true);
            transform.GetChild(5).gameObject.SetActive(true);
            transform.GetChild(6).gameObject.SetActive(true);
            transform.GetChild(7).gameObject.SetActive(true);

        } else if (PairsScoreScript.score >= 50 && PairsScoreScript.score <= 99) {
            scoreBarFill.GetComponent<Image>().fillAmount  = 0.32f;

            transform.GetChild(4).gameObject.SetActive(true);
            transform.GetChild(5).gameObject.SetActive(true);
            transform.GetChild(6).gameObject.SetActive(true);
            transform.GetChild(7).gameObject.SetActive(true);
            transform.GetChild(8).gameObject.SetActive(true);

        } else if (PairsScoreScript.score >= 100 && PairsScoreScript.score <= 199) {
            scoreBarFill.GetComponent<Image>().fillAmount  = 0.55f;

            transform.GetChild(5).gameObject.SetActive(true);
            transform.GetChild(6).gameObject.SetActive(true);
            transform.GetChild(7).gameObject.SetActive(true);
            transform.GetChild(8).gameObject.SetActive(true);
            transform.GetChild(9).gameObject.SetActive(true);

        } else if (PairsScoreScript.score >= 200 && PairsScoreScript.score <= 299) {
            scoreBarFill.GetComponent<Image>().fillAmount  = 0.77f;

            transform.GetChild(6).gameObject.SetActive(true);
            transform.GetChild(7).gameObject.SetActive(true);
            transform.GetChild(8).gameObject.SetActive(true);
            transform.GetChild(9).gameObject.SetActive(true);
            transform.GetChild(10).gameObject.SetActive(true);
        } else if (PairsScoreScript.score == 300) {
            scoreBarFill.GetComponent<Image>().fillAmount  = 1f;

            transform.GetChild(7).gameObject.SetActive(true);
            transform.GetChild(8).gameObject.SetActive(true);
            transform.GetChild(9).gameObject.SetActive(true);
            transform.GetChild(10).gameObject.SetActive(true);
            transform.GetChild(11).gameObject.SetActive(true);
        }
    }
}
