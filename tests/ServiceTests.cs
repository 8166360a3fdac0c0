/*
 * Drives the scene's Service object as the engine and the Android activity would: a Send to a
 * Call… method stands for a button press, a Send to a …Callback method for the activity's answer.
 * The constructor plays one frame so every Start has run first; the log then holds each activity
 * call the stub writes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests : SceneTest
{
    public ServiceTests()
    {
        Program.Frames(1);
    }

    [Fact]
    public void PaidCoinOrderIsGrantedOnce()
    {
        Send("Service", "CallPay1", 1);
        // Matches the activity stub's log line, where the call's arguments are joined by ", ".
        Assert.Contains("SDKPay(1, 1)", log.ToString());

        Send("Service", "GetPayCallback", "true");
        // The answer arrives twice; the total must still show a single grant of 300.
        Send("Service", "GetPayCallback", "true");

        Assert.Equal(300, Coins);
    }

    [Fact]
    public void NewbiePackGivesItemsHidesItsButtonAndIsRecorded()
    {
        Send("Service", "CallPay6", 1);
        Send("Service", "GetPayCallback", "true");

        Assert.Equal(1, GlobalValue.Item4);
        Assert.False(Shown("Canvas/MenuButtons/XinshouButton"));
        // The record array is saved comma-joined, so "0,1" means its second slot holds 1.
        Assert.Equal("0,1", PlayerPrefs.GetString("TheRecordNumber"));
    }

    [Fact]
    public void UnpaidOrderGrantsNothing()
    {
        Send("Service", "CallPay4", 1);
        Send("Service", "GetPayCallback", "false");

        Assert.Equal(0, Coins);
    }

    [Fact]
    public void BudanGrantsTheUnfinishedOrderAndZeroNothing()
    {
        Send("Service", "GetBudanCallback", "0");
        // Coins reads "Coin" with default 0, so 0 here means nothing was granted.
        Assert.Equal(0, Coins);

        Send("Service", "GetBudanCallback", "3");
        Assert.Equal(3888, Coins);
    }

    [Fact]
    public void RewardedVideoGivesCoinsOrRespawnsThePlayer()
    {
        Send("Service", "CallVideo", 1);
        Send("Service", "GetVideoCallback", "true");
        Assert.Equal(500, Coins);

        GameObject player = Program.Find("GameController/Player");
        // The player is moved away and hidden so the respawn shows: the respawn point sits at the
        // origin, hence x returns to 0.
        player.transform.position = new Vector3(5, -3, 0);
        player.SetActive(false);
        Send("Service", "CallVideo", 2);
        Send("Service", "GetVideoCallback", "true");

        Assert.Contains("show_Inter_Video_Ad(2)", log.ToString());
        Assert.True(player.activeSelf);
        Assert.Equal(0f, player.transform.position.x);
    }

    [Fact]
    public void CommentRewardGivesCoinsAndAsksForTheButtonAgain()
    {
        Send("Service", "CallComment", 1);
        // The log is emptied after the request so the check below sees only calls made by the
        // callback.
        log.GetStringBuilder().Clear();

        Send("Service", "GetCmCallback", "true");

        Assert.Equal(5000, Coins);
        Assert.Contains("get_Show_Cm_Button()", log.ToString());
    }

    [Fact]
    public void RedeemCodeGrantsCoinsOrItems()
    {
        Send("Service", "CallCdkey");
        Send("Service", "GetExCallback", "true");
        Assert.Contains("get_Ex_ID()", log.ToString());

        Send("Service", "GetEx_ID", "2");
        // Two redeem IDs in turn; one must give 2000 coins and the other two of Item1.
        Send("Service", "GetEx_ID", "7");

        Assert.Equal(2000, Coins);
        Assert.Equal(2, GlobalValue.Item1);
    }

    [Fact]
    public void StartAsksForTheSdkFlagsAndTheirCallbacksStoreThem()
    {
        foreach (string call in new[] { "check_Budan_Now", "get_Show_Video_Button", "get_Show_Cm_Button", "get_NoTest", "get_Show_Ad_Level" })
        {
            Assert.Contains(call + "()", log.ToString());
        }

        Send("Service", "GetValueOfVideoCallback", "1");
        Send("Service", "GetValueOfCommentCallback", "2");
        Send("Service", "GetScaleCallback", "1");
        Send("Service", "GetPercentCallback", "30");
        Send("Service", "GetShowAdsLevel", "4");

        Assert.Equal(1, GlobalValue.VideoAppear);
        Assert.Equal(2, GlobalValue.CommentAppear);
        Assert.True(GlobalValue.GetNoTest);
        Assert.Equal(30, GlobalValue.GetNoTest_BL);
        Assert.Equal(4, GlobalValue.GetShowAdsLevel);
    }

    [Fact]
    public void OutsideHomeNoBudanCheckIsAsked()
    {
        // LoadScene clears every object, so Service is rebuilt alone in a scene named otherwise;
        // the frame below runs its Start there.
        SceneManager.LoadScene("Level1");
        new GameObject("Service").AddComponent<Service>();
        log.GetStringBuilder().Clear();

        Program.Frames(1);

        Assert.DoesNotContain("check_Budan_Now", log.ToString());
        Assert.Contains("get_Show_Video_Button()", log.ToString());
    }

    [Fact]
    public void OtherSdkCallsReachTheActivity()
    {
        foreach (string method in new[] { "CallInMenu", "CallInGame", "CallShowAds", "CallCheckAgain", "CallGetNoTest_BL", "GameExit", "OpenMoreGame" })
        {
            Send("Service", method);
        }

        foreach (string call in new[] { "in_Maps_Screen", "in_Game_Screen", "show_Inter_Ad", "checkSendFlag_Again", "get_NoTest_BL", "gameExit", "JD_MoreGame" })
        {
            // Each line holds "currentActivity." because the stub names the object from GetStatic
            // after its class and field.
            Assert.Contains("currentActivity." + call + "()", log.ToString());
        }
    }

    [Fact]
    public void OpenInfoShowsTheInformationPanel()
    {
        Send("Service", "OpenInfo");

        // Information was built inactive, so only its path under Canvas finds it, not
        // GameObject.Find.
        Assert.True(Shown("Canvas/Information"));
    }

    [Fact]
    public void UnlockWorldPaysForEachShownLockAndTheGrantHidesThem()
    {
        Send("Service", "ClickUnlockWorld");
        Assert.Contains("SDKPay(1, 5)", log.ToString());
        Assert.Contains("SDKPay(1, 9)", log.ToString());

        Send("Service", "GetPayCallback", "true");

        Assert.False(Shown("LevelManager/LevelLock"));
        Assert.False(Shown("LevelManager/WorldLock"));
    }

    [Fact]
    public void UnlockWorldWithOnlyTheLevelLockPaysOrderFive()
    {
        // With the world lock hidden beforehand, only the level lock's order 5 may be paid.
        Program.Find("LevelManager/WorldLock").SetActive(false);

        Send("Service", "ClickUnlockWorld");

        Assert.Contains("SDKPay(1, 5)", log.ToString());
        Assert.DoesNotContain("SDKPay(1, 9)", log.ToString());
    }
}
