/*
 * Holds one icon-and-caption entry, used in bonus lists and in the bonus panel, and sets the
 * referenced Image and Text directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpMessageItemIconContainer : MonoBehaviour
{
    public static string sPrefab = "Prefabs/UI/PopUpMessage/ItemIconContainer";

    public Image iconImage;
    public Text currencyValue;

    public void setSprite(Sprite sprite)
    {
        iconImage.sprite = sprite;
    }

    public void setText(string s)
    {
        currencyValue.text = s;
    }
}
