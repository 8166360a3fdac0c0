/*
 * Connects the game to the Android activity hosting it. Each Call method fetches the current
 * activity through UnityPlayer and invokes a named Java method. The matching Get method later
 * receives the reply as a string, parses it, and updates coins, items, unlocks or flags. Requests
 * that need a reply remember what was asked in a static number (order_num, order_num1,
 * order_num2). The reply handler reads that number and then resets it to 99, which matches no
 * case. Start runs the startup queries; in the Home scene it also asks for unfinished purchases,
 * whose replies reuse the purchase reward table.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Service : MonoBehaviour
{
    #region Instance
    /// <summary>
    /// Purchase awaiting its reply. 99 matches no branch of GetPayCallback, so a reply with nothing
    /// pending grants nothing. Being static, it is shared by every Service and keeps its value
    /// across scene loads.
    /// </summary>
    static int order_num = 99;
    public static Service instance;
    /// <summary>
    /// When true, Start skips every Android call and only the GlobalValue read still runs.
    /// </summary>
    public static bool UnityEditor;
    #endregion

    // Use this for initialization
    void Start ()
    {
        GlobalValue.ReadLastChoujiangTime();
        if (!UnityEditor)
        {
            // Unfinished purchases are checked only when Start runs in the Home scene; other
            // scenes run just the four queries below.
            if (SceneManager.GetActiveScene().name == "Home")
            {
                CallBudan();
            }
            // Each query's answer arrives later through the matching Get method, so the
            // GlobalValue field keeps its previous value until then.
            CallVideoAppeared();
            CallCommentAppeared();
            CallGetNoTest();
            CallShowAdsLevel();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    #region Pay
    //goi 
    public void CallPay1(int index)
    {
        // The CallPay variants differ only in the order number they record; index is passed
        // unchanged as the first SDKPay argument. The order number is stored before the Java call,
        // so it is already set whenever the reply comes back.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        // Overwrites any purchase still pending, so if two purchases start before a reply, that
        // reply is credited to the later one.
        order_num = 1;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay2(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 2;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay3(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 3;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay4(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 4;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay5(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 5;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay6(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 6;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay7(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 7;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay8(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 8;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    public void CallPay9(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num = 9;
        jo.Call("SDKPay", index, order_num);//void SDKPay(int billIndex,int order_num) 值钱 订单
    }
    //cal back late CallPay
    public void GetPayCallback(string str)
    {
        // bool.Parse accepts only true or false, ignoring case and surrounding spaces, and throws
        // otherwise. On false nothing is granted and order_num keeps its value.
        bool flag = bool.Parse(str);
        if (flag)
        {
            // Orders 1 to 4 add coins (300, 1500, 3888, 8888); 5 and 9 both unlock the world; 6, 7
            // and 8 add 1, 3 and 10 to each of the four items.
            if (order_num == 1)
            {
                ShopManager.instance.AddCoins(300);
            }
            else if (order_num == 2)
            { ShopManager.instance.AddCoins(1500); }
            else if (order_num == 3)
            { ShopManager.instance.AddCoins(3888); }
            else if (order_num == 4)
            { ShopManager.instance.AddCoins(8888); }
            else if (order_num == 5)
            {
                // LevelManager is looked up by object name, so this needs that object in the
                // loaded scene.
                GameObject.Find("LevelManager").GetComponent<LevelManager>().UnlockWorld();
            }
            else if (order_num == 6)
            {
                GlobalValue.Item1++;
                GlobalValue.Item2++;
                GlobalValue.Item3++;
                GlobalValue.Item4++;
                // Order 6 also hides XinshouButton, sets slot 1 of TheRecordNumber to 1 and
                // persists the array through PlayerPrefsExtend.
                GameObject.Find("Canvas").transform.Find("MenuButtons/XinshouButton").gameObject.SetActive(false);
                GlobalValue.TheRecordNumber[1] = 1;
                PlayerPrefsExtend.SetIntArray("TheRecordNumber", GlobalValue.TheRecordNumber);
            }
            else if (order_num == 7)
            {
                GlobalValue.Item1 += 3;
                GlobalValue.Item2 += 3;
                GlobalValue.Item3 += 3;
                GlobalValue.Item4 += 3;
            }
            else if (order_num == 8)
            {
                GlobalValue.Item1 += 10;
                GlobalValue.Item2 += 10;
                GlobalValue.Item3 += 10;
                GlobalValue.Item4 += 10;
            }
            else if (order_num == 9)
            {
                GameObject.Find("LevelManager").GetComponent<LevelManager>().UnlockWorld();
            }
            // Reset after every successful reply, including one whose order number matched no
            // case.
            order_num = 99;
        }
    }
    #endregion

    #region Video
    //thong bao vao menu
    public void CallInMenu()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("in_Maps_Screen");
    }
    //thong bao vao game
    public void CallInGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("in_Game_Screen");
    }
    //goi video quangcao
    public static int order_num1 = 99;
    /// <summary>
    /// Records which reward the ad is for before showing it; GetVideoCallback reads this number.
    /// For example, CallVideo(2) followed by a true reply respawns the player.
    /// </summary>
    public void CallVideo(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num1 = num;
        jo.Call("show_Inter_Video_Ad", order_num1);
    }
    //cal back late CallVideo
    public void GetVideoCallback(string str)
    {
        bool flag = bool.Parse(str);
        if (flag)
        {
            // 1 adds 500 coins, 2 respawns through GameController, and 3 grants nothing but still
            // resets the pending number.
            if (order_num1 == 1)
            {
                ShopManager.instance.AddCoins(500);

            }
            else if (order_num1 == 2)
            {
                GameController.Instance.RespawnPlayer();
            }
            else if (order_num1 == 3)
            {
            }
            order_num1 = 99;
        }
    }
    #endregion

    #region Comment
    //goi pinglun
    public static int order_num2 = 99;
    /// <summary>
    /// Only number 1 carries a reward in GetCmCallback (5000 coins); any other number shows the
    /// dialog without one.
    /// </summary>
    public void CallComment(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        order_num2 = num;
        jo.Call("show_Cm_Dialog", order_num2);
    }
    //goi pinglun 信息
    public void GetCmCallback(string str)
    {
        bool flag = bool.Parse(str);
        if (flag)
        {
            if (order_num2 == 1)
            {
                ShopManager.instance.AddCoins(5000);
            }
            
            order_num2 = 99;
            // After a successful reply, the button-visibility query is sent again so CommentAppear
            // is refreshed.
            CallCommentAppeared();
        }
    }
    #endregion

    #region Video & Comment Showing
    /// <summary>
    /// The answer arrives in GetValueOfVideoCallback, which stores the parsed int in
    /// GlobalValue.VideoAppear without any range check.
    /// </summary>
    public void CallVideoAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("get_Show_Video_Button");
    }
    public void GetValueOfVideoCallback(string str)
    {
        int flag = int.Parse(str);
        GlobalValue.VideoAppear = flag;
    }

    /// <summary>
    /// Same pattern as the video query; the reply lands in GlobalValue.CommentAppear.
    /// </summary>
    public void CallCommentAppeared()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("get_Show_Cm_Button");
    }
    public void GetValueOfCommentCallback(string str)
    {
        int flag = int.Parse(str);
        GlobalValue.CommentAppear = flag;
    }
    #endregion

    #region Cdkey
    //goi cdkey
    public void CallCdkey()
    {
        // Two-step exchange: the dialog's result comes to GetExCallback, which on true requests
        // the id; the id then arrives in GetEx_ID.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("show_Ex_Dialog");
    }
    //goi cdkey 信息
    public void GetExCallback(string str)
    {
        bool flag = bool.Parse(str);
        if (flag)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
            jo.Call("get_Ex_ID");
        }
    }
    public void GetEx_ID(string str)
    {
        // Ids 1 to 5 add 1000 times the id in coins. Ids 6 to 10 add the id minus 5 to each of the
        // four items; for example, id 8 adds 3 each. Any other integer grants nothing, and a
        // non-integer string makes int.Parse throw.
        int flag = int.Parse(str);
        if (flag == 1)
        { ShopManager.instance.AddCoins(1000); }
        else if (flag == 2)
        { ShopManager.instance.AddCoins(2000); }
        else if (flag == 3)
        { ShopManager.instance.AddCoins(3000); }
        else if (flag == 4)
        { ShopManager.instance.AddCoins(4000); }
        else if (flag == 5)
        { ShopManager.instance.AddCoins(5000); }
        else if (flag == 6)
        { GlobalValue.Item1++; GlobalValue.Item2++; GlobalValue.Item3++; GlobalValue.Item4++; }
        else if (flag == 7)
        { GlobalValue.Item1 += 2; GlobalValue.Item2 += 2; GlobalValue.Item3 += 2; GlobalValue.Item4 += 2; }
        else if (flag == 8)
        { GlobalValue.Item1 += 3; GlobalValue.Item2 += 3; GlobalValue.Item3 += 3; GlobalValue.Item4 += 3; }
        else if (flag == 9)
        { GlobalValue.Item1 += 4; GlobalValue.Item2 += 4; GlobalValue.Item3 += 4; GlobalValue.Item4 += 4; }
        else if (flag == 10)
        { GlobalValue.Item1 += 5; GlobalValue.Item2 += 5; GlobalValue.Item3 += 5; GlobalValue.Item4 += 5; }
    }
    #endregion

    #region GetNowLevel

    public void CallGetNoTest()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("get_NoTest");
    }
    public void GetScaleCallback(string str)
    {
        int flag = int.Parse(str);

        // Only 1 sets GetNoTest; any other integer clears it.
        if (flag == 1)
        {
            GlobalValue.GetNoTest = true;
        }
        else
        {
            GlobalValue.GetNoTest = false;
        }
    }
    #endregion

    #region NoTest_BL

    //服务器返回百分比 -> 判断是否随机进来
    public void CallGetNoTest_BL()
    {
        // Not called by Start; the reply arrives in GetPercentCallback and is stored unchanged in
        // GetNoTest_BL.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("get_NoTest_BL");
    }

    public void GetPercentCallback(string str)
    {
        int flag = int.Parse(str);
        GlobalValue.GetNoTest_BL = flag;
    }
    #endregion

    #region Budan 补单
    public void CallBudan()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("check_Budan_Now");
    }

    public void GetBudanCallback(string str)
    {
        int flag = int.Parse(str);
        // Zero means nothing is pending. Any other value is treated as an order number and
        // replayed through GetPayCallback. For example, 3 grants 3888 coins and resets order_num
        // to 99, overwriting any order that was pending.
        if(flag!=0)
        {
            order_num = flag;
            GetPayCallback("true");
        }
    }
    #endregion

    #region Show Ads Level
    public void CallShowAdsLevel()
    {
        // The reply is stored by GetShowAdsLevel; CallShowAds below only shows an ad and has no
        // reply handled here.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("get_Show_Ad_Level");
    }
    public void GetShowAdsLevel(string str)
    {
        int flag = int.Parse(str);
        GlobalValue.GetShowAdsLevel = flag;
    }
    public void CallShowAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("show_Inter_Ad");
    }
    #endregion

    #region Other
    /// <summary>
    /// These three only forward to the activity and expect no reply here.
    /// </summary>
    public void CallCheckAgain()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("checkSendFlag_Again");
    }
    public void GameExit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("gameExit");
    }
    public void OpenMoreGame()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//this getting cuurent activity
        jo.Call("JD_MoreGame");
    }

    public void OpenInfo()
    {
        // Canvas must exist in the scene; a missing Information child is simply skipped.
        Transform info = GameObject.Find("Canvas").transform.Find("Information");
        if(info != null)
        {
            info.gameObject.SetActive(true);
        }
    }

    public void ClickUnlockWorld()
    {
        // Each lock that is active starts its own payment: the level lock uses order 5 and the
        // world lock uses order 9, both with billing index 1.
        LevelManager lvlManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        if (lvlManager.LevelLock.activeSelf)
            CallPay5(1);
        if (lvlManager.WorldLock.activeSelf)
            CallPay9(1);
    }

    #endregion



}
