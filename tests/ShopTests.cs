/*
 * Opens the Shop scene for a prepared returning player, then checks the store list, the item
 * popup, buying, selling and leaving. It works through typed commands and the live Button, Text
 * and Image components. Prices and display-only flags come from ShopItemData for today's weekday,
 * so the expected numbers follow that data rather than fixed values. Each test's balance and stock
 * arithmetic starts from the gold, XEN and inventory set in prepare.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Shop scene: the list, the item popup, buying, selling and leaving.
public class ShopTests
{
    private static Play openShop(Action<PlayerProgress> prepare)
    {
        // Player saves the prepared progress first; the shop then starts directly, skipping
        // BeforeGame.
        Play play = Play.Player(prepare);
        play.Start("Shop");
        return play;
    }

    // Today's listing entry for an item: the day's entry when there is one, else the base one.
    private static ShopItemData today(ItemData.ITEM_TYPE item)
    {
        Func<ShopItemData, bool> same = s => s.itemData.key == (int)item;
        // LIST_SHOP_DIALY is indexed by DayOfWeek, 0 for Sunday to 6 for Saturday. For an item
        // with no day entry that is also missing from LIST_SHOP, First throws.
        return ShopItemData.LIST_SHOP_DIALY[(int)DateTime.Now.DayOfWeek].FirstOrDefault(same) ?? ShopItemData.LIST_SHOP.First(same);
    }

    /// <summary>
    /// Buy and Sell are judged by interactable, the state the popup sets on them.
    /// </summary>
    private static bool open(string button) { return GameHost.Find(button).GetComponent<Button>().interactable; }
    private static Text text(string path) { return GameHost.Find(path).GetComponent<Text>(); }

    // Leaving goes to BeforeGame, which routes on to Game.
    private static void leave(Play play, string command)
    {
        play.Do(command);
        // One command is enough for BeforeGame's routing to reach Game.
        Assert.Equal("Game", play.scene);
    }

    [Fact]
    public void BuyAndSellAnItemThenGoHome()
    {
        // Integer division rounds the sell-back down: a price of 9 would give back 4.
        int price = today(ItemData.ITEM_TYPE.FOOD_ICE_CREAM_CONE).priceFinalGold, back = price / 2;
        // Starting at 20 gold, buying leaves 20 minus the price, and selling adds the sell-back on
        // top.
        Play play = openShop(p => p.currentGold = 20);
        Assert.Contains("Canvas/GoldText: 20", play.Do("show"));

        string screen = play.Do("tap Ice Cream Cone");
        Assert.Contains("ShopPopupDialog/DescriptionText: Ice cream cone. Fills hunger and makes happy.", screen);
        // The popup shows the buy price, then the sell-back in red.
        Assert.Contains("ShopPopupDialog/Price: " + price + " / <color=#ff0000ff>" + back + "</color>", screen);

        screen = play.Do("tap BuyButton");
        Assert.Contains("Ice Cream Cone/ItemCountText: 1x", screen);
        Assert.Contains("Canvas/GoldText: " + (20 - price), screen);
        screen = play.Do("tap SellButton");
        Assert.Contains("Ice Cream Cone/ItemCountText: 0x", screen);
        Assert.Contains("Canvas/GoldText: " + (20 - price + back), screen);

        // Buying and selling are saved at once, so the file already has the final balance before
        // leaving.
        Assert.Equal(20 - price + back, Play.Saved().currentGold);
        leave(play, "tap HomeButton");
    }

    [Fact]
    public void ListShowsEachItemOnceInKeyOrderWithTodaysEntries()
    {
        // Ten Red Velvet fills its stock for the colour check at the end.
        Play play = openShop(p => p.inventory[(int)ItemData.ITEM_TYPE.FOOD_RED_VELVET] = 10);
        // Tile names come from the content's children in hierarchy order, which must be item key
        // order with each item once.
        string[] tiles = GameHost.Find("Canvas/StoreList/Content").transform.Cast<Transform>().Select(t => t.name).ToArray();
        Assert.Equal(new[] { "Candy", "Blueberry", "Lollipop", "Ice Cream Cone", "Red Velvet", "Bandage", "Capsule", "Herb",
            "Honey", "Injection S", "Duster", "Lifegel", "Antiseptik", "Perfume", "El Azul Liquid", "Green Pot XS", "Green Pot S",
            "Green Pot M", "Slot A", "Slot B", "Slot C", "Slot D", "Slot E", "Insurance Ticket" }, tiles);

        // Blueberry is display-only unless today's entries sell it; Slot A is never for sale.
        string screen = play.Do("show");
        // Blueberry's "Not for sale" label must match today's displayOnly flag, whichever way it
        // is.
        Assert.Equal(today(ItemData.ITEM_TYPE.FOOD_BLUEBERRY).displayOnly, screen.Contains("Blueberry/BackgroundNotForSale/Text: Not for sale"));
        Assert.Contains("Slot A/BackgroundNotForSale/Text: Not for sale", screen);
        Assert.DoesNotContain("Ice Cream Cone/BackgroundNotForSale", screen);

        // Effect rows in order, a negative one in red; free-form rows as given.
        string rows = "Canvas/StoreList/Content/Lollipop/ItemDescriptionAttribute/ItemDescriptionAttribute(Clone)/";
        // Each effect row shows as an icon-name line followed by its value line; Lollipop's three
        // rows come in this order.
        Assert.Contains(rows + "TextImage: Happy\n" + rows + "Text: +1*\n" + rows + "TextImage: Hungry\n" + rows + "Text: +3*\n"
            + rows + "TextImage: Health\n" + rows + "Text: -1*\n", screen);
        Assert.Equal(new Color(1, 0, 0), text(rows + "Text").color);
        // Slot A's row is free-form text, with no asterisk.
        Assert.Contains("Slot A/ItemDescriptionAttribute/ItemDescriptionAttribute(Clone)/Text: +1", screen);

        // A full count is red, others black.
        Assert.Equal("10x", text("Red Velvet/ItemCountText").text);
        Assert.Equal(new Color(1, 0, 0), text("Red Velvet/ItemCountText").color);
        Assert.Equal(new Color(0, 0, 0), text("Candy/ItemCountText").color);
    }

    [Fact]
    public void PopupTogglesAndPricesInTheItemsCurrency()
    {
        ShopItemData ticket = today(ItemData.ITEM_TYPE.SPECIAL_INSURANCE_TICKET);
        Play play = openShop(p => { p.currentGold = 100; p.currentXen = 3; });

        string screen = play.Do("tap Insurance Ticket");
        // The ticket is priced in XEN, so the popup shows its XEN price and XEN sell-back with the
        // Xen icon, and a second tap on the tile closes the popup.
        Assert.Contains("ShopPopupDialog/Price: " + ticket.priceFinalXen + " / <color=#ff0000ff>" + ticket.priceSellBackFinalXen + "</color>", screen);
        Assert.Equal("Prefabs/Item/Xen", GameHost.Find("ShopPopupDialog/CurrencyType").GetComponent<Image>().sprite.name);
        Assert.DoesNotContain("ShopPopupDialog", play.Do("tap Insurance Ticket"));

        // Xen price 3, not resold: bought with xen, never sold back.
        play.Do("tap Green Pot M");
        Assert.True(open("BuyButton"));
        Assert.False(open("SellButton"));
        // The purchase takes all 3 XEN and no gold. With XEN at 0 and no resale, both buttons then
        // stay off.
        screen = play.Do("tap BuyButton");
        Assert.Contains("Canvas/XenText: 0", screen);
        Assert.Contains("Canvas/GoldText: 100", screen);
        Assert.Contains("Green Pot M/ItemCountText: 1x", screen);
        Assert.False(open("BuyButton"));
        Assert.False(open("SellButton"));

        // A gold item shows the coin icon; Buy is on with 100 gold, and Sell is off with none in
        // stock.
        play.Do("tap Ice Cream Cone");
        Assert.Equal("Prefabs/Item/Coin", GameHost.Find("ShopPopupDialog/CurrencyType").GetComponent<Image>().sprite.name);
        Assert.True(open("BuyButton"));
        Assert.False(open("SellButton"));

        // Display-only and full items can't be bought, whatever the balance.
        play.Do("tap Blueberry");
        Assert.Equal(!today(ItemData.ITEM_TYPE.FOOD_BLUEBERRY).displayOnly, open("BuyButton"));
        // Changed on the live progress while the shop is open: 100 XEN but a full stock of 10
        // still leaves Buy off once the popup is reopened.
        PlayerProgress.currentPlayerProgress.currentXen = 100;
        PlayerProgress.currentPlayerProgress.inventory[(int)ItemData.ITEM_TYPE.POTION_GP_M] = 10;
        play.Do("tap Green Pot M");
        Assert.False(open("BuyButton"));
    }

    [Fact]
    public void RefusedBuyOrSellSaysSoAndEscapeWaitsForIt()
    {
        // Gold and one in stock turn both buttons on; the changes below are made behind the open
        // popup, so the buttons are pressed while still on.
        Play play = openShop(p => { p.currentGold = 20; p.inventory[(int)ItemData.ITEM_TYPE.FOOD_ICE_CREAM_CONE] = 1; });
        play.Do("tap Ice Cream Cone");
        Assert.True(open("BuyButton"));
        Assert.True(open("SellButton"));

        // The balance and the stock change under the open popup: nothing is bought or paid.
        PlayerProgress.currentPlayerProgress.currentGold = 0;
        // Buy checks the balance again when pressed: it reports failure and the stock stays 1.
        Assert.Contains("Failed to buy.", play.Do("tap BuyButton"));
        Assert.Equal(1, PlayerProgress.currentPlayerProgress.inventory[(int)ItemData.ITEM_TYPE.FOOD_ICE_CREAM_CONE]);
        play.Do("tap OkButton");
        PlayerProgress.currentPlayerProgress.inventory[(int)ItemData.ITEM_TYPE.FOOD_ICE_CREAM_CONE] = 0;
        // Sell checks the stock again: with 0 it reports failure and pays nothing, so gold stays
        // 0.
        Assert.Contains("Failed to sell.", play.Do("tap SellButton"));
        Assert.Equal(0, PlayerProgress.currentPlayerProgress.currentGold);

        // Escape leaves the message to itself, then leaves the shop.
        play.Do("key escape");
        Assert.Equal("Shop", play.scene);
        play.Do("tap OkButton");
        // Held down, it closes the donate popup and stays in the shop.
        Assert.Contains("Donate(Clone)/Panel", play.Do("tap XenButton"));
        // Hold sends Escape every frame for 0.6 s, and the scene check shows the later presses
        // didn't also leave the shop.
        Assert.DoesNotContain("Donate", play.Hold(KeyCode.Escape, 0.6f));
        Assert.Equal("Shop", play.scene);
        // A single Escape with nothing open leaves for Game.
        leave(play, "key escape");
    }
}
