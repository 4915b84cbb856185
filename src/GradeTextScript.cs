/*
 * Keeps a UI Text showing a grade for the static PairsScoreScript.score. Awake caches the Text on
 * the same object, and Update recolors and relabels it every frame from translated strings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GradeTextScript : MonoBehaviour {
    private Text gradeScoreText;

    private void Awake()
    {
        this.gradeScoreText = this.GetComponent<Text>();
    }

    void Update () {
        this.checkGrade();
    }

    /// <summary>
    /// The ranges are inclusive: 0–49, 50–99, 100–199, 200–299, and exactly 300. For example, a
    /// score of 150 gets the Good key, and 100 to 299 share one color. A negative score, or one
    /// above 300, matches no branch, so the text keeps whatever it showed last.
    /// </summary>
    public void checkGrade()
    {
        if(PairsScoreScript.score >= 0 && PairsScoreScript.score <= 49)
        {
            gradeScoreText.color = new Color32(130, 06, 06, 255);
            gradeScoreText.text = SystemManager.getTranslateText("Arcade.Pairs.GradeText.Worst");
        }
        else if(PairsScoreScript.score >= 50 && PairsScoreScript.score <= 99)
        {
            gradeScoreText.color = new Color32(162, 196, 42, 255);
            gradeScoreText.text = SystemManager.getTranslateText("Arcade.Pairs.GradeText.Decent");
        }
        else if (PairsScoreScript.score >= 100 && PairsScoreScript.score <= 199)
        {
            gradeScoreText.color = new Color32(24, 255, 00, 255);
            gradeScoreText.text = SystemManager.getTranslateText("Arcade.Pairs.GradeText.Good");
        }
        else if (PairsScoreScript.score >= 200 && PairsScoreScript.score <= 299)
        {
            gradeScoreText.color = new Color32(24, 255, 00, 255);
            gradeScoreText.text = SystemManager.getTranslateText("Arcade.Pairs.GradeText.Awesome");
        }
        else if (PairsScoreScript.score == 300)
        {
            gradeScoreText.color = new Color32(255, 73, 1, 255);
            gradeScoreText.text = SystemManager.getTranslateText("Arcade.Pairs.GradeText.Perfect");
        }
    }
}
