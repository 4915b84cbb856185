/*
 * Shows the bonus message in the bonus panel beside its icon entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpMessagePanelBonus : MonoBehaviour
{
    public PopUpMessageItemIconContainer itemIconContainer;
    public Text messageText;

    public void setMessage(string text)
    {
        messageText.text = text;
    }
}
