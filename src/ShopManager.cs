/*
 * Runs the shop UI, keeping the coin balance in PlayerPrefs under "Coin" and selling four items at
 * fixed prices. BuyItem checks the balance, deducts the price through AddCoins, raises the
 * matching GlobalValue counter, then calls ShowPurchase. ShowPurchase fills the purchase and spend
 * texts, starts their timers and refreshes itemList through SetItem. Update advances those timers
 * and hides the texts once they expire. Awake publishes the component through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public GameObject shopMenu;
    public GameObject CoinPanel;
    public GameObject ItemPanel;

    public Text coinText;
    public Text[] listPriceText;
    public Text purchaseText;
    public Text[] spendText;

    public static ShopManager instance = null;
    private static bool ListnersAdded;
    private static bool _isInited;

    public List<Item> itemList;

    /// <summary>
    /// Cost per item index; BuyItem only reads the first four.
    /// </summary>
    private int[] price = new int[] { 200, 200, 200, 200, 200 };

    private float showPurchaseTimer;
    /// <summary>
    /// Update indexes this by itemList position, so itemList needs at most four entries.
    /// </summary>
    private float[] showSpendTimer = new float[4];

    public static ShopManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetItem();
    }

    private void Update()
    {
        // 0 means idle and hides the text; ShowPurchase starts the count at 0.01 and it rises each
        // frame. Once it passes 3 it drops to 0, so the next frame hides the text, giving about 3
        // s on screen.
        if(showPurchaseTimer == 0)
        {
            purchaseText.gameObject.SetActive(false);
        }
        else if(showPurchaseTimer >= 0.01f && showPurchaseTimer <= 3f)
        {
            showPurchaseTimer +=  Time.deltaTime;
        }
        else
        {
            showPurchaseTimer = 0;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            // Same scheme per item, with a 2 s window.
            if (showSpendTimer[i] == 0)
            {
                spendText[i].gameObject.SetActive(false);
            }
            else if (showSpendTimer[i] >= 0.01f && showSpendTimer[i] <= 2f)
            {
                showSpendTimer[i] += Time.deltaTime;
            }
            else
            {
                showSpendTimer[i] = 0;
            }
        }
    }

    public void OpenCoinShop()
    {
        AudioController.Instance.ButtonClick();

        shopMenu.SetActive(true);
        // Shows the saved balance, or 0 when none is stored.
        coinText.text = string.Empty + PlayerPrefs.GetInt("Coin", 0);
        CoinPanel.SetActive(true);
        ItemPanel.SetActive(false);
    }

    public void OpenItemShop()
    {
        AudioController.Instance.ButtonClick();

        shopMenu.SetActive(true);
        coinText.text = string.Empty + PlayerPrefs.GetInt("Coin", 0);
        CoinPanel.SetActive(false);
        ItemPanel.SetActive(true);
    }

    public void CancelClick()
    {
        AudioController.Instance.ButtonClick();

        shopMenu.SetActive(false);
        // A LevelManager in the scene, if present, reloads its coin display after shopping.
        if (FindObjectOfType<LevelManager>())
        {
            FindObjectOfType<LevelManager>().LoadCoin();
        }
    }

    public void AddCoins(int coinAdd)
    {
        int coinSave = PlayerPrefs.GetInt("Coin", 0);
        coinSave += coinAdd;

        coinText.text = string.Empty + coinSave;
        PlayerPrefs.SetInt("Coin", coinSave);

        // The sound plays only for positive amounts: a balance of 50 plus 100 saves 150 and plays
        // it, while a purchase passing -200 stays silent.
        if(coinAdd > 0 && coinSave >= coinAdd)
        {
            AudioController.Instance.CoinCollected();
        }
    }

    public void LoadPrice(List<string> listPrice)
    {
        // listPriceText needs at least as many entries as listPrice.
        for (int i = 0; i < listPrice.Count; i++)
        {
            listPriceText[i].text = string.Empty + listPrice[i];
        }
    }

    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runner");
    }

    /// <summary>
    /// number is 1-based, so BuyItem(2) acts on index 1 and GlobalValue.Item2; values outside 1–4
    /// do nothing.
    /// </summary>
    public void BuyItem(int number)
    {
        for(int i = 0; i< 4; i++)
        {
            if(i == (number - 1))
            {
                int coinSave = PlayerPrefs.GetInt("Coin", 0);

                // If the balance is below the price, the coin shop opens instead.
                if (coinSave >= price[i])
                {
                    AddCoins(-price[i]);

                    AudioController.Instance.BulletCollected();

                    if (i == 0)
                    {
                        GlobalValue.Item1++;
                    }
                    else if (i == 1)
                    {
                        GlobalValue.Item2++;
                    }
                    else if (i == 2)
                    {
                        GlobalValue.Item3++;
                    }
                    else if (i == 3)
                    {
                        GlobalValue.Item4++;
                    }

                    ShowPurchase(i);
                }
                else
                {
                    OpenCoinShop();
                }
            }
        }
    }

    public void SetItem()
    {
        // Each count is the matching GlobalValue counter plus one; entries past the fourth are
        // left unchanged.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i == 0)
            {
                itemList[i].name = "跑鞋";
                itemList[i].count = GlobalValue.Item1 + 1;
            }
            else if (i == 1)
            {
                itemList[i].name = "磁铁";
                itemList[i].count = GlobalValue.Item2 + 1;
            }
            else if (i == 2)
            {
                itemList[i].name = "护盾";
                itemList[i].count = GlobalValue.Item3 + 1;
            }
            else if (i == 3)
            {
                itemList[i].name = "大鸡腿";
                itemList[i].count = GlobalValue.Item4 + 1;
            }
        }
    }

    public void ShowPurchase(int item)
    {
        showPurchaseTimer = 0.01f;
        showSpendTimer[item] = 0.01f;

        for (int i = 0; i < itemList.Count; i++)
        {
            if (i == item)
            {
                purchaseText.gameObject.SetActive(true);
                spendText[i].gameObject.SetActive(true);

                // The text uses the count from before the SetItem call below. With Item1 at 2,
                // Start sets count to 3; a purchase raises Item1 to 3, the text shows 3, and
                // SetItem then sets count to 4.
                purchaseText.text = "获得 " + "<color=#FF0000FF>" + itemList[i].name + " x1" + "</color>" + "" + "  " + "已拥有: " + "<color=#FF0000FF>" + itemList[i].count + "</color>" + " 个";
                spendText[i].text = "<color=#FF0000FF>-" + price[i] + "</color>";
            }
        }

        SetItem();
    }

    [System.Serializable]
    public class Item
    {
        public string name;
        public int count;
    }
}
