/*
 * Shows a currency icon and a formatted price.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpMessagePanelPrice : MonoBehaviour
{
    public Image currencyImage;
    public Text priceText;

    public void setPrice(CurrencyData.CURRENCY_TYPE ct, long price)
    {
        currencyImage.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(CurrencyData.DATA[(int)ct].sSpritePrefab);
        // "#,0" adds the current culture's group separators and prints at least one digit: 1234567
        // gives "1,234,567" in English, and 0 gives "0".
        priceText.text = string.Format("{0:#,0}", price);
    }
}
