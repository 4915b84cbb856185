using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Relocation panel of the menu. recreateContent lists every background scene under
/// listRelocation with its display art and state: active, owned, for sale, or not available.
/// Picking an owned scene moves the slimes there; picking one for sale offers it for gold.
/// </summary>
public class PanelBorderRelocationScript : MonoBehaviour
{
    // A Button with the children "Image" (scene art), "NameText" and "StatusText".
    public static readonly string sPrefabItem = "Prefabs/UI/RelocationItem";

    public GameObject listRelocation;

    public void recreateContent()
    {
        foreach (Transform child in listRelocation.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (KeyValuePair<int, BackgroundSceneData> pair in BackgroundSceneData.DATA)
        {
            BackgroundSceneData data = pair.Value;

            GameObject item = Instantiate(PoolObjectUtil.createObject(sPrefabItem)) as GameObject;
            item.name = data.name;
            item.transform.SetParent(listRelocation.transform, false);
            item.transform.localScale = new Vector3(1, 1, 1);

            item.transform.Find("Image").GetComponent<Image>().sprite = PoolObjectUtil.getSpriteFromSpritePrefab(data.sSpritePrefabDisplay);
            item.transform.Find("NameText").GetComponent<Text>().text = data.name;
            item.transform.Find("StatusText").GetComponent<Text>().text = getStatusText(data.id);

            int key = data.id;
            Button button = item.GetComponent<Button>();
            button.onClick.AddListener(new UnityAction(() => {
                relocationOnClick(key);
            }));
        }
    }

    /// <summary>
    /// For sale: not owned and priced in gold above 0. The Coming Soon scene has no price, so it
    /// is never for sale.
    /// </summary>
    private bool isForSale(int key)
    {
        ItemData itemData = BackgroundSceneData.getDataItem((BackgroundSceneData.SCENE_TYPE)key);
        return !PlayerProgress.currentPlayerProgress.isBoughtScene(key, false) && itemData.priceGold > 0;
    }

    private string getStatusText(int key)
    {
        if (key == PlayerProgress.currentPlayerProgress.activeBackgroundSceneType)
        {
            return "Active";
        }
        if (PlayerProgress.currentPlayerProgress.isBoughtScene(key, false))
        {
            return "Owned";
        }
        if (isForSale(key))
        {
            // "{0:#,0}" adds group separators, so 1000 shows as "1,000 Gold".
            return string.Format("{0:#,0}", BackgroundSceneData.getDataItem((BackgroundSceneData.SCENE_TYPE)key).priceGold) + " Gold";
        }
        return "Not Available";
    }

    /// <summary>
    /// key is a BackgroundSceneData key. The active scene and scenes not available do nothing.
    /// </summary>
    private void relocationOnClick(int key)
    {
        if (key == PlayerProgress.currentPlayerProgress.activeBackgroundSceneType)
        {
            return;
        }

        if (PlayerProgress.currentPlayerProgress.isBoughtScene(key, false))
        {
            setActiveScene(key);
        }
        else if (isForSale(key))
        {
            BackgroundSceneData data = BackgroundSceneData.DATA[key];
            ItemData itemData = BackgroundSceneData.getDataItem((BackgroundSceneData.SCENE_TYPE)key);
            SystemManager.ShowPricePopUp(true, string.Format("Buy {0} for your Slimes?", data.name), CurrencyData.CURRENCY_TYPE.GOLD, itemData.priceGold, null, () => {
                buyScene(key);
            });
        }
    }

    /// <summary>
    /// The new scene is saved as active, and every slime already in the scene is put on the new
    /// scene's spot for its slot.
    /// </summary>
    private void setActiveScene(int key)
    {
        GameManager gameManager = GameManager.getInstance();
        gameManager.backgroundSceneManager.setActiveScene(key, true);

        for (int i = 0; i < SlotManager.MAX_SLOT; i++)
        {
            Slot slot = gameManager.slotManager.getSlot(i);
            if (slot.characterGameObject != null)
            {
                slot.setCharacterGameObject(slot.characterGameObject, true, false);
            }
        }
        gameManager.backgroundSceneManager.moveCameraToSlot(PlayerProgress.currentPlayerProgress.activeSlotMonitoring, false);

        recreateContent();
    }

    /// <summary>
    /// Checked again on yes: the gold is taken only once the scene has been added.
    /// </summary>
    private void buyScene(int key)
    {
        ItemData itemData = BackgroundSceneData.getDataItem((BackgroundSceneData.SCENE_TYPE)key);
        int price = itemData.priceGold;

        if (PlayerProgress.currentPlayerProgress.canBuyItem(itemData.key, CurrencyData.CURRENCY_TYPE.GOLD, price) && PlayerProgress.currentPlayerProgress.addItem(itemData.key, 1))
        {
            MusicMixer.playSfx(MusicData.SFX_BUY_OR_GET_ITEM, 1);
            PlayerProgress.currentPlayerProgress.addCurrencyValue(CurrencyData.CURRENCY_TYPE.GOLD, -price);
            SaveLoad.Save();

            GameManager.getInstance().uiManager.reloadUIFromProgress();
            recreateContent();
        }
        else
        {
            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, SystemManager.getTranslateText("Shop.ShowPopUpDialog.Failed to Buy"));
        }
    }
}
