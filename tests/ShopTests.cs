/*
 * Drives the shop scene through SceneTest's Send, Shown and TextOf helpers, and checks the coin
 * and item counts kept in PlayerPrefs and GlobalValue. Each test sets the coins first, sends a
 * message to the Shop object, then checks which panels show, their texts, and the log of sounds
 * played and pages opened.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    public ShopTests()
    {
        // Runs one frame before each test so the scene has had its first update before any message
        // is sent.
        Program.Frames(1);
    }

    [Fact]
    public void ShopOpensEitherPanelAndCancelRefreshesTheLevelCoins()
    {
        PlayerPrefs.SetInt("Coin", 300);

        Send("Shop", "OpenCoinShop");
        Assert.True(Shown("Shop/ShopMenu/CoinPanel"));
        Assert.False(Shown("Shop/ShopMenu/ItemPanel"));
        Assert.Equal("300", TextOf("Shop/ShopMenu/CoinText"));

        Send("Shop", "OpenItemShop");
        Assert.False(Shown("Shop/ShopMenu/CoinPanel"));
        Assert.True(Shown("Shop/ShopMenu/ItemPanel"));

        Send("Shop", "CancelClick");
        Assert.False(Shown("Shop/ShopMenu"));
        // Cancel also copies the stored 300 coins into the level manager's coin text, not only the
        // shop's own text.
        Assert.Equal("300", TextOf("LevelManager/CoinText"));
        Assert.Contains("plays ButtonClick", log.ToString());
    }

    [Fact]
    public void CancelWithoutALevelManagerOnlyHidesTheMenu()
    {
        // The level manager is inactive here, so this passes only if cancel hides the menu without
        // using it.
        GameObject.Find("LevelManager").SetActive(false);
        Send("Shop", "OpenItemShop");

        Send("Shop", "CancelClick");

        Assert.False(Shown("Shop/ShopMenu"));
    }

    [Fact]
    public void BuyingSpendsCoinsAddsTheItemAndShowsItsTextsForAWhile()
    {
        PlayerPrefs.SetInt("Coin", 200);

        // Item 2 costs 200: the test puts in 200 coins, 0 are left, and the spend text shows -200
        // in red.
        Send("Shop", "BuyItem", 2);

        Assert.Equal(0, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Item2"));
        Assert.Contains("磁铁 x1", TextOf("Shop/PurchaseText"));
        Assert.Equal("<color=#FF0000FF>-200</color>", TextOf("Shop/ShopMenu/ItemPanel/SpendText2"));
        Assert.True(Shown("Shop/PurchaseText"));
        Assert.True(Shown("Shop/ShopMenu/ItemPanel/SpendText2"));
        // Spending plays no coin sound; the AddCoins test below expects that sound.
        Assert.DoesNotContain("plays CoinCollected", log.ToString());

        // After 110 frames the spend text is hidden but the purchase text still shows; 50 more
        // frames hide it too.
        Program.Frames(110);
        Assert.False(Shown("Shop/ShopMenu/ItemPanel/SpendText2"));
        Assert.True(Shown("Shop/PurchaseText"));

        Program.Frames(50);
        Assert.False(Shown("Shop/PurchaseText"));
    }

    [Fact]
    public void TooFewCoinsOpensTheCoinPanelInstead()
    {
        // With 199 coins the purchase is refused, so item 1 costs more than 199; coins stay at 199
        // and the item count stays at 0.
        PlayerPrefs.SetInt("Coin", 199);

        Send("Shop", "BuyItem", 1);

        Assert.Equal(199, Coins);
        Assert.Equal(0, GlobalValue.Item1);
        Assert.True(Shown("Shop/ShopMenu/CoinPanel"));
    }

    [Fact]
    public void CoinsAreSavedAndShownPricesAndItemsFilled()
    {
        ShopManager shop = ShopManager.instance;
        // With Item3 set to 2, SetItem is expected to give itemList entry 2 the name 护盾 and a
        // count of 3.
        GlobalValue.Item3 = 2;

        shop.AddCoins(500);
        shop.LoadPrice(new List<string> { "6元", "30元" });
        shop.SetItem();

        Assert.Equal(500, Coins);
        Assert.Equal("500", shop.coinText.text);
        Assert.Contains("plays CoinCollected", log.ToString());
        Assert.Equal("30元", TextOf("Shop/ShopMenu/CoinPanel/PriceText2"));
        Assert.Equal("护盾", shop.itemList[2].name);
        Assert.Equal(3, shop.itemList[2].count);
    }

    [Fact]
    public void RateGameOpensTheStorePage()
    {
        Send("Shop", "RateGame");

        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.runner", log.ToString());
    }
}
