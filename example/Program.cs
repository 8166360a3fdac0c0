// The start: plays the engine's part. It loads scene "Home", builds the objects that the game's
// scripts look for, then reads commands from standard input, one a line (see Usage).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: frames N | click NAME METHOD [NUMBER] | show PATH";

    /// <summary>
    /// Commands run one at a time until standard input closes, and only then are PlayerPrefs saved,
    /// so a session killed before end of input keeps none of its changes.
    /// </summary>
    public static void Main()
    {
        BuildHome();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops the empty words that repeated spaces would leave; a
                // blank line gives no words and ends in Usage.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // A script method reached through SendMessage throws from inside reflection,
                // wrapped in another exception; GetBaseException shows the innermost message.
                // Catching here keeps one bad line from ending the loop.
                Console.WriteLine(e.GetBaseException().Message + "; " + Usage);
            }
        }
        PlayerPrefs.Save();
    }

    static void Run(string[] word)
    {
        if (word.Length == 2 && word[0] == "frames")
        {
            // A count that isn't a number throws here; zero or a negative count plays no frame.
            Frames(int.Parse(word[1]));
        }
        else if ((word.Length == 3 || word.Length == 4) && word[0] == "click")
        {
            // GameObject.Find sees only active objects and gives null otherwise, which throws and
            // is reported by Main. The number goes over as a boxed int, so "click Service CallPay1
            // 1" calls CallPay1(1); without it the method gets no argument.
            GameObject.Find(word[1]).SendMessage(word[2], word.Length == 4 ? int.Parse(word[3]) : null);
        }
        else if (word.Length == 2 && word[0] == "show")
        {
            Show(word[1]);
        }
        else
        {
            Console.WriteLine(Usage);
        }
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Every frame is 0.02 seconds long, so 50 frames make one second for timers and
            // WaitForSeconds.
            PlayerLoop.PlayFrame(0.02f);
        }
    }

    // PATH is an active object's name, then the path of a child below it.
    public static GameObject Find(string path)
    {
        // A split limit of 2 keeps the rest whole: "Canvas/MenuButtons/XinshouButton" gives root
        // "Canvas" and child path "MenuButtons/XinshouButton", walked step by step. Children are
        // found active or not, so hidden panels are reachable; a missing one throws.
        string[] part = path.Split('/', 2);
        GameObject root = GameObject.Find(part[0]);
        return part.Length == 1 ? root : root.transform.Find(part[1]).gameObject;
    }

    static void Show(string path)
    {
        GameObject o = Find(path);
        Transform t = o.transform;
        Text text = o.GetComponent<Text>();
        // Rotation prints as the quaternion's four parts, not angles: no turn shows as (0, 0, 0,
        // 1).
        Console.WriteLine(path + " active=" + o.activeSelf
            + " position=" + Numbers(t.position.x, t.position.y, t.position.z)
            + " scale=" + Numbers(t.localScale.x, t.localScale.y, t.localScale.z)
            + " rotation=" + Numbers(t.rotation.x, t.rotation.y, t.rotation.z, t.rotation.w)
            + (text != null ? " text=\"" + text.text + "\"" : string.Empty));
    }

    static string Numbers(params float[] value)
    {
        // Up to three decimals with a point in any culture: 1.23456 prints as 1.235 and 1 as 1.
        return "(" + string.Join(", ", Array.ConvertAll(value, v => v.ToString("0.###", CultureInfo.InvariantCulture))) + ")";
    }

    public static void BuildHome()
    {
        // Loading clears every object and coroutine first, so each call starts from an empty
        // scene, as each test's setup needs.
        SceneManager.LoadScene("Home");

        GameObject canvas = new GameObject("Canvas");
        Child(Child(canvas, "MenuButtons"), "XinshouButton");
        Child(canvas, "Information").SetActive(false);

        new GameObject("Service").AddComponent<Service>();

        GameObject audio = new GameObject("AudioController");
        audio.AddComponent<AudioSource>();
        // AddComponent runs Awake at once, before the clips below are set, so Awake can count only
        // on the AudioSource added just above.
        AudioController sounds = audio.AddComponent<AudioController>();
        sounds.buttonClick = new AudioClip { name = "ButtonClick" };
        sounds.coinCollected = new AudioClip { name = "CoinCollected" };
        sounds.bulletCollected = new AudioClip { name = "BulletCollected" };

        GameObject shop = new GameObject("Shop");
        ShopManager shopManager = shop.AddComponent<ShopManager>();
        shopManager.shopMenu = Child(shop, "ShopMenu");
        shopManager.shopMenu.SetActive(false);
        shopManager.CoinPanel = Child(shopManager.shopMenu, "CoinPanel");
        shopManager.ItemPanel = Child(shopManager.shopMenu, "ItemPanel");
        shopManager.coinText = Label(shopManager.shopMenu, "CoinText");
        shopManager.purchaseText = Label(shop, "PurchaseText");
        shopManager.listPriceText = new Text[4];
        shopManager.spendText = new Text[4];
        shopManager.itemList = new List<ShopManager.Item>();
        for (int i = 0; i < 4; i++)
        {
            shopManager.listPriceText[i] = Label(shopManager.CoinPanel, "PriceText" + (i + 1));
            shopManager.spendText[i] = Label(shopManager.ItemPanel, "SpendText" + (i + 1));
            shopManager.itemList.Add(new ShopManager.Item());
        }

        GameObject level = new GameObject("LevelManager");
        LevelManager levelManager = level.AddComponent<LevelManager>();
        levelManager.LevelLock = Child(level, "LevelLock");
        levelManager.WorldLock = Child(level, "WorldLock");
        levelManager.coinText = Label(level, "CoinText");

        GameObject game = new GameObject("GameController");
        GameController gameController = game.AddComponent<GameController>();
        gameController.player = Child(game, "Player");
        // The respawn point is the controller's own transform, left at the origin, so a respawned
        // player lands at (0, 0, 0).
        gameController.respawnPoint = game.transform;

        new GameObject("Level").AddComponent<RunnerLevel>().speed = -0.05f;

        GameObject play = new GameObject("PlayButton");
        play.tag = "Play";
        play.AddComponent<ScaleControl>();
        GameObject gift = new GameObject("GiftButton");
        gift.tag = "Button";
        gift.AddComponent<ScaleControl>();

        GameObject cloud = new GameObject("Cloud");
        cloud.transform.position = new Vector3(0, 1, 0);
        Translate bob = cloud.AddComponent<Translate>();
        bob.minY = 1;
        bob.maxY = 1.5f;

        GameObject popup = new GameObject("UpdatePopup");
        UpdatePopup updatePopup = popup.AddComponent<UpdatePopup>();
        updatePopup.panelupdate = Child(popup, "Panel");
        updatePopup.panelupdate.SetActive(false);
        updatePopup.title = Label(updatePopup.panelupdate, "Title");
        updatePopup.content = Label(updatePopup.panelupdate, "Content");
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static Text Label(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<Text>();
    }
}
