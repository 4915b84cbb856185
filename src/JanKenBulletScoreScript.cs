/*
 * Shows the result of up to three rounds as markers in the first child Image of three UI slots.
 * setBullet clamps the round to 1–3, maps it to a slot by direction and picks a sprite, flipping
 * WIN and LOSE when isEnemy is set. It then plays the slot's "In" animation if the slot has one.
 * clearAll hides all three markers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class JanKenBulletScoreScript : MonoBehaviour
{
    public enum JANKEN_BULLET
    {
        EMPTY,
        WIN,
        LOSE,
        DRAW
    }

    /// <summary>
    /// Needs at least three slots, each with a child carrying an Image.
    /// </summary>
    public List<Image> images;
    public bool isFromLeft;
    public bool isEnemy;
    public Sprite winSprite;
    public Sprite drawSprite;
    public Sprite loseSprite;

    public void clearAll()
    {
        setBullet(1, JANKEN_BULLET.EMPTY);
        setBullet(2, JANKEN_BULLET.EMPTY);
        setBullet(3, JANKEN_BULLET.EMPTY);
    }

    public void setBullet(int round, JANKEN_BULLET janken_bullet)
    {
        round = round > 3 ? 3 : round;
        round = round < 1 ? 1 : round;

        int pos = 0;
        if(isFromLeft)
        {
            pos = round - 1;
        }
        else
        {
            // Fills slots right to left: round 1 goes to slot 2, round 3 to slot 0.
            pos = ((round - 1) * -1) + 2;
        }

        // Resetting visibility and tint on each call keeps an earlier draw's grey tint from
        // staying on a reused slot.
        images[pos].transform.GetChild(0).GetComponent<Image>().enabled = true;
        images[pos].transform.GetChild(0).GetComponent<Image>().color = Color.white;

        switch (janken_bullet)
        {
            case JANKEN_BULLET.WIN:
                // The enemy's markers are flipped, so a WIN shows the lose sprite.
                if (isEnemy)
                {
                    images[pos].transform.GetChild(0).GetComponent<Image>().sprite = loseSprite;
                }
                else
                {
                    images[pos].transform.GetChild(0).GetComponent<Image>().sprite = winSprite;
                }
                break;
            case JANKEN_BULLET.LOSE:
                if (isEnemy)
                {
                    images[pos].transform.GetChild(0).GetComponent<Image>().sprite = winSprite;
                }
                else
                {
                    images[pos].transform.GetChild(0).GetComponent<Image>().sprite = loseSprite;
                }
                break;
            case JANKEN_BULLET.DRAW:
                Image image = images[pos].transform.GetChild(0).GetComponent<Image>();
                image.sprite = winSprite;
                // A draw reuses winSprite, tinted about 39% grey and partly transparent.
                image.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 100f / 255f);
                break;
            default:
                Image image2 = images[pos].transform.GetChild(0).GetComponent<Image>();
                image2.enabled = false;
                image2.color = Color.white;
                break;
        }

        Animator anim = images[pos].GetComponent<Animator>();

        if (anim != null)
        {
            anim.SetTrigger("In");
        }
    }
}
