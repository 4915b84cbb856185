// The Shop scene: the store list, the item popup, the gold and xen balances, and the home and XEN buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Shop()
    {
        MainCamera();
        GameObject canvas = Canvas();
        ShopManager shop = Obj<ShopManager>("ShopManager");

        // The tiles go in the scroll list's content, laid out by a grid.
        ScrollRect list = Obj<ScrollRect>("StoreList", canvas);
        GameObject content = Obj("Content", list.gameObject);
        list.content = (RectTransform)content.transform;
        content.AddComponent<GridLayoutGroup>();
        content.AddComponent<ShopItemDisplayListLayoutScript>().scrollRect = list;
        shop.storeListContent = content;

        shop.goldText = Label("GoldText", canvas);
        shop.xenText = Label("XenText", canvas);
        Label("Text", Btn("HomeButton", canvas, shop.HomeButtonOnClick).gameObject, "Home");
        Image xen = Img("XenButton", canvas);
        xen.gameObject.AddComponent<ButtonBuyXENScript>();
        Label("Text", xen.gameObject, "Buy XEN");

        // Starts active: its Awake hides it.
        ShopPopupDialogScript popup = Obj<ShopPopupDialogScript>("ShopPopupDialog", canvas);
        GameObject panel = popup.gameObject;
        popup.popUpItemName = Label("ItemName", panel).gameObject;
        popup.popUpItemDescriptionText = Label("DescriptionText", panel).gameObject;
        popup.popUpItemDescriptionAttribute = Obj("DescriptionAttribute", panel);
        popup.popUpItemCurrencyType = Img("CurrencyType", panel).gameObject;
        popup.popUpItemPrice = Label("Price", panel).gameObject;
        popup.popUpItemBuyButton = Btn("BuyButton", panel, popup.BuyOnClick).gameObject;
        Label("Text", popup.popUpItemBuyButton, "Buy");
        popup.popUpItemSellButton = Btn("SellButton", panel, popup.SellOnClick).gameObject;
        Label("Text", popup.popUpItemSellButton, "Sell");
        shop.shopPopupDialog = popup;
    }
}
