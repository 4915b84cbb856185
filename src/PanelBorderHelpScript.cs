/*
 * Rebuilds the help panel. recreateContent destroys every child of panelHelpGroup, then appends
 * one HelpGroup clone per topic in a fixed order. Each group gets a localized title and either a
 * localized text or a set of HelpContent1ImageScript entries that pair an optional icon with
 * localized text. The icons come from attribute, item-category, currency or item data. The three
 * createContent overloads share the clone, parent and scale steps, and the single-entry version
 * wraps its entry in an array. Every text is read from the SystemManager's language manager at
 * call time.
 */
using SmartLocalization;
using UnityEngine;

public class PanelBorderHelpScript : MonoBehaviour
{

    public GameObject panelHelpGroup;

    private bool alreadyCreated = false;

    public void recreateContent(bool force = false)
    {
        // Destroy takes effect at the end of the frame, so the old children still exist while the
        // new groups are appended after them during this call.
        foreach (Transform child in panelHelpGroup.transform)
        {
            Destroy(child.gameObject);//hancurkan semua gameobject child
        }

        // The HelpGroup object is obtained once and then cloned for every topic.
        Object obj = PoolObjectUtil.createObject(HelpGroup.sPrefab);
        LanguageManager languageManager = SystemManager.getInstance().languageManager;

        // Each call appends a group as the last child, so the order of these calls is the order of
        // topics in the panel. Every key must match the localization data exactly, spaces
        // included.
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Slime.Title"), languageManager.GetTextValue("Help.HelpGroup.Slime.Content"));
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Slime Interaction.Title"), languageManager.GetTextValue("Help.HelpGroup.Slime Interaction.Content"));

        // Basic Attribute is text only; each of the blocks that follow builds a single
        // icon-and-text entry.
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Basic Attribute.Title"), languageManager.GetTextValue("Help.HelpGroup.Basic Attribute.Content"));
        {
            // Entry pattern used below: instantiate a HelpContent1ImageScript entry, set its icon
            // from AttributeData.DATA entry 3 and its localized text, then pass it to
            // createContent, which hands it to the new HelpGroup. The entry is created here
            // without a parent.
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[3].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Hungry.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Hungry.Title"), help);
        }
        {
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Same pattern, using attribute entry 2 with the Hygiene text.
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[2].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Hygiene.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Hygiene.Title"), help);
        }
        {
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Attribute entry 4 supplies the icon for the Health text.
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[4].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Health.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Health.Title"), help);
        }
        {
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Attribute entry 1 supplies the icon for the Happy text.
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[1].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Happy.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Happy.Title"), help);
        }
        {
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Attribute entry 5 supplies the icon for the Evolution Point text.
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[5].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Evolution Point.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Evolution Point.Title"), help);
        }
        {
            GameObject help = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            help.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(AttributeData.DATA[5].sSpritePrefab);
            help.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Evolution.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Evolution.Title"), help);
        }

        // Two text-only groups follow.
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Emoticon Expression.Title"), languageManager.GetTextValue("Help.HelpGroup.Emoticon Expression.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Simulation.Title"), languageManager.GetTextValue("Help.HelpGroup.Simulation.Content"));

        {
            GameObject contentItem = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // The first two Item entries hide their icon so only text shows. The five after them
            // each pair an item category icon, ITEM_CATEGORY_SPREFAB indices 0 to 4, with the
            // Food, Vitamin, Hygiene, Potion and Special texts.
            contentItem.GetComponent<HelpContent1ImageScript>().image.gameObject.SetActive(false);
            contentItem.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content");

            GameObject contentItem2 = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItem2.GetComponent<HelpContent1ImageScript>().image.gameObject.SetActive(false);
            contentItem2.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue(string.Empty);

            GameObject contentItemFood = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItemFood.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[0]);
            contentItemFood.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content.Food");

            GameObject contentItemVitamin = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItemVitamin.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[1]);
            contentItemVitamin.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content.Vitamin");

            GameObject contentItemHygiene = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItemHygiene.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[2]);
            contentItemHygiene.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content.Hygiene");

            GameObject contentItemHealth = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItemHealth.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[3]);
            contentItemHealth.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content.Potion");

            GameObject contentItemSpecial = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItemSpecial.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.ITEM_CATEGORY_SPREFAB[4]);
            contentItemSpecial.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Item.Content.Special");

            // All seven entries go into a single Item group, passed in the order they were built
            // above.
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Item.Title"), new GameObject[] { contentItem, contentItem2, contentItemFood, contentItemVitamin, contentItemHygiene, contentItemHealth, contentItemSpecial });

        }

        {
            GameObject contentCurrencyNormal = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Currency entries 0 and 1 provide the Gold and XEN icons for one shared group.
            contentCurrencyNormal.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(CurrencyData.DATA[0].sSpritePrefab);
            contentCurrencyNormal.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Gold & XEN.Content.Gold");

            GameObject contentCurrencyShop = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentCurrencyShop.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(CurrencyData.DATA[1].sSpritePrefab);
            contentCurrencyShop.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Gold & XEN.Content.XEN");

            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Gold & XEN.Title"), new GameObject[] { contentCurrencyNormal, contentCurrencyShop });
        }


        // Slot is a text-only group.
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Slot.Title"), languageManager.GetTextValue("Help.HelpGroup.Slot.Content"));

        {
            GameObject contentItem = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Both Random Point entries hide their icons; the second carries the text stored under
            // the .Table key.
            contentItem.GetComponent<HelpContent1ImageScript>().image.gameObject.SetActive(false);
            contentItem.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Random Point.Content");

            GameObject contentItem2 = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            contentItem2.GetComponent<HelpContent1ImageScript>().image.gameObject.SetActive(false);
            contentItem2.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Random Point.Content.Table");

            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Random Point.Title"), new GameObject[] { contentItem, contentItem2 });

        }

        {
            GameObject contentItem = (GameObject)Instantiate(PoolObjectUtil.createObject(HelpContent1ImageScript.sPrefab));
            // Uses item 27's sprite, the same item that InsuranceTicketNotif spends to insure a
            // slime.
            contentItem.GetComponent<HelpContent1ImageScript>().image.sprite = PoolObjectUtil.getSpriteFromSpritePrefab(ItemData.DATA[27].sSpritePrefab);
            contentItem.GetComponent<HelpContent1ImageScript>().text.text = languageManager.GetTextValue("Help.HelpGroup.Insurance Ticket.Content");
            createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Insurance Ticket.Title"), contentItem);
        }

        // The remaining topics are text-only groups, added in this order through Settings.
        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Slime Info.Title"), languageManager.GetTextValue("Help.HelpGroup.Slime Info.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Relocation.Title"), languageManager.GetTextValue("Help.HelpGroup.Relocation.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Travelling.Title"), languageManager.GetTextValue("Help.HelpGroup.Travelling.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Encyclopedia.Title"), languageManager.GetTextValue("Help.HelpGroup.Encyclopedia.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Shop.Title"), languageManager.GetTextValue("Help.HelpGroup.Shop.Content"));

        createContent(obj, languageManager.GetTextValue("Help.HelpGroup.Settings.Title"), languageManager.GetTextValue("Help.HelpGroup.Settings.Content"));

        alreadyCreated = true;
    }

    /// <summary>
    /// Text overload: clones the HelpGroup object under panelHelpGroup and passes the title and
    /// text to its setContent.
    /// </summary>
    private void createContent(Object obj, string title, string contentText)
    {
        GameObject tmpClone = (GameObject)Instantiate(obj);
        tmpClone.transform.SetParent(panelHelpGroup.transform);
        // SetParent keeps world transforms by default, so the local scale is reset to 1 to undo
        // any scaling inherited from the parent.
        tmpClone.transform.localScale = new Vector3(1, 1, 1);
        tmpClone.GetComponent<HelpGroup>().setContent(title, contentText);
    }

    /// <summary>
    /// Wraps a single entry in a one-element array and delegates to the array overload.
    /// </summary>
    private void createContent(Object obj, string title, GameObject content)
    {
        createContent(obj, title, new GameObject[] { content });
    }

    private void createContent(Object obj, string title, GameObject[] content)
    {
        // Array overload: the same clone, parent and scale steps, after which HelpGroup.setContent
        // receives the entry objects built in recreateContent.
        GameObject tmpClone = (GameObject)Instantiate(obj);
        tmpClone.transform.SetParent(panelHelpGroup.transform);
        tmpClone.transform.localScale = new Vector3(1, 1, 1);
        tmpClone.GetComponent<HelpGroup>().setContent(title, content);
    }
}
