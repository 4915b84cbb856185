/*
 * Shows one hand as a sprite on the Image of the same object. Awake applies the inspector's
 * defaultDisplay, and switchDisplay overwrites that field, so it always holds the hand on show.
 * UNKNOWN disables the Image and clears its sprite, while each hand assigns its sprite before
 * enabling the Image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JanKenPonDisplay : MonoBehaviour{

    public JanKenPonData.JANKENPON defaultDisplay;
    public Sprite batu;
    public Sprite gunting;
    public Sprite kertas;

    void Awake()
    {
        switchDisplay(defaultDisplay);
    }

    public void switchDisplay(JanKenPonData.JANKENPON j)
    {
        this.defaultDisplay = j;
        switch (this.defaultDisplay)
        {
            case JanKenPonData.JANKENPON.UNKNOWN:
                this.GetComponent<Image>().enabled = false;
                this.GetComponent<Image>().sprite = null;
                break;

            case JanKenPonData.JANKENPON.BATU:
                this.GetComponent<Image>().sprite = this.batu;
                this.GetComponent<Image>().enabled = true;
                break;

            case JanKenPonData.JANKENPON.GUNTING:
                this.GetComponent<Image>().sprite = this.gunting;
                this.GetComponent<Image>().enabled = true;
                break;

            case JanKenPonData.JANKENPON.KERTAS:
                this.GetComponent<Image>().sprite = this.kertas;
                this.GetComponent<Image>().enabled = true;
                break;
        }

    }

}
