/*
 * Shows the shared static Pairs score in this object's Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PairsScoreScript : MonoBehaviour {
    
    public static int score = 0;

    private Text scorePanelText;

    void Awake() {
        scorePanelText = GetComponent<Text>();
    }

    void Update () {
        scorePanelText.text = score.ToString();
    }

}
