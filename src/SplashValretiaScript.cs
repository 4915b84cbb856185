/*
 * Plays a chained splash fade sequence with LeanTween and then loads the GameSplash scene. Start
 * sets the background colour and enters stage 1, or stage 3 when skipValretia is set. Each stage
 * starts its tweens after a 1 second delay, and one tween's completion calls doAnimation with the
 * next stage. blackToWhite picks which logo image fades in first and which way the background
 * fades. Stages run 1, 2, 3, 4 at about 1.5 seconds each, so the full run takes about 6 seconds
 * and the skipped one about 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SplashValretiaScript : MonoBehaviour
{
    public bool skipValretia;

    public Image valretiaBlack;
    public Image valretiaWhite;
    public Image fenmevioForBGWhite;
    public Image fenmevioForBGBlack;
    public Image backgroundPanel;
    /// <summary>
    /// Picks one of two mirrored colour schemes for the whole sequence.
    /// </summary>
    public bool blackToWhite = true;

    private void Start()
    {
        if (blackToWhite)
        {
            // With skipValretia, this colour is replaced by black just below, and the sequence
            // starts directly at stage 3.
            backgroundPanel.color = new Color(0, 0, 0, 1);
        }
        else
        {
            // The starting colour is given as 8-bit RGB values divided by 255.
            backgroundPanel.color = new Color(34f/255f, 44f / 255f, 54f / 255f, 1);
        }

        if (skipValretia)
        {
            backgroundPanel.color = new Color(0, 0, 0, 1);
            // Entering stage 3 directly means neither logo image is ever faded.
            doAnimation(3);
        }
        else
        {
            doAnimation(1);
        }
    }

    /// <summary>
    /// urutan selects the stage; any value other than 2, 3 or 4 takes the default branch, which
    /// acts as stage 1.
    /// </summary>
    private void doAnimation(int urutan)
    {
        switch (urutan)
        {
            case 2:
                if (blackToWhite)
                {
                    LeanTween.value(backgroundPanel.gameObject, fadeBGTo, new Color(0, 0, 0, 1), new Color(1, 1, 1, 1), 0.5f).setDelay(1f);

                    LeanTween.value(valretiaBlack.gameObject, fadeValretiaBlackTo, 0, 1f, 0.5f).setDelay(1f);
                    // Only this tween's completion advances the stage; the parallel tweens share
                    // its delay and duration, so they finish together.
                    LeanTween.value(valretiaWhite.gameObject, fadeValretiaWhiteTo, 1f, 0, 0.5f).setDelay(1f).setOnComplete(() =>
                    {
                        doAnimation(3);
                    });
                }
                else
                {
                    LeanTween.value(backgroundPanel.gameObject, fadeBGTo, new Color(1, 1, 1, 1), new Color(0, 0, 0, 1), 0.5f).setDelay(1f);

                    LeanTween.value(valretiaBlack.gameObject, fadeValretiaBlackTo, 1, 0, 0.5f).setDelay(1f);
                    LeanTween.value(valretiaWhite.gameObject, fadeValretiaWhiteTo, 0, 1f, 0.5f).setDelay(1f).setOnComplete(() =>
                    {
                        doAnimation(3);
                    });
                }
                break;
            case 3:
                // Without skipping, the logo left visible by stage 2 fades out; with skipping, the
                // background fades from black to white instead.
                if (!skipValretia)
                {
                    if (blackToWhite)
                    {
                        LeanTween.value(valretiaBlack.gameObject, fadeValretiaBlackTo, 1f, 0, 0.5f).setDelay(1f);
                    }
                    else
                    {
                        LeanTween.value(valretiaWhite.gameObject, fadeValretiaWhiteTo, 1f, 0, 0.5f).setDelay(1f);
                    }
                }
                else
                {
                    LeanTween.value(backgroundPanel.gameObject, fadeBGTo, new Color(0, 0, 0, 1), new Color(1, 1, 1, 1), 0.5f).setDelay(1f);
                }

                // The 2.5 second scale tween is not waited for; stage 4 starts when the 1.5 second
                // fade-in ends.
                LeanTween.scale(fenmevioForBGWhite.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 2.5f);
                LeanTween.value(fenmevioForBGWhite.gameObject, (float a) =>
                {
                    Color c = fenmevioForBGWhite.color;
                    c.a = a;
                    fenmevioForBGWhite.color = c;
                }, 0f, 1f, 0.5f).setDelay(1f).setOnComplete(() =>
                {
                    doAnimation(4);
                });
                break;
            case 4:
                // Fades the image back out over the same delay and duration; the scene switch
                // waits for this fade to finish.
                LeanTween.value(fenmevioForBGWhite.gameObject, (float a) =>
                {
                    Color c = fenmevioForBGWhite.color;
                    c.a = a;
                    fenmevioForBGWhite.color = c;
                }, 1f, 0f, 0.5f).setDelay(1f).setOnComplete(() =>
                {
                    switchScene();
                });
                break;
            default:
                // Reached from Start with 1; with skipValretia it jumps to stage 3, otherwise it
                // fades in the first logo and then runs stage 2.
                if (skipValretia)
                {
                    doAnimation(3);
                }
                else
                {
                    if (blackToWhite)
                    {
                        LeanTween.value(valretiaWhite.gameObject, fadeValretiaWhiteTo, 0f, 1f, 0.5f).setDelay(1f).setOnComplete(() =>
                        {
                            doAnimation(2);
                        });
                    }
                    else
                    {
                        LeanTween.value(valretiaBlack.gameObject, fadeValretiaBlackTo, 0f, 1f, 0.5f).setDelay(1f).setOnComplete(() =>
                        {
                            doAnimation(2);
                        });
                    }
                }
                break;
        }
    }

    private void switchScene()
    {
        SceneManager.LoadScene("GameSplash");
    }
    /// <summary>
    /// LeanTween calls these setters every frame with the interpolated colour or alpha; the alpha
    /// setters copy the colour, change only a and assign it back.
    /// </summary>
    void fadeBGTo(Color c)
    {
        backgroundPanel.color = c;
    }
    void fadeValretiaWhiteTo(float a)
    {
        Color c = valretiaWhite.color;
        c.a = a;
        valretiaWhite.color = c;
    }
    void fadeValretiaBlackTo(float a)
    {
        Color c = valretiaBlack.color;
        c.a = a;
        valretiaBlack.color = c;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
