/*
 * Checks the ad, vivo and pay scripts in the example's scene. Each test starts a game through the
 * shared base class, finds objects by path and calls the scripts' click and callback methods
 * directly. It then asserts on active flags, PlayerPrefs values and the console lines written for
 * Android calls.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ADManagerTests : SceneTest
{
    [Fact]
    public void MoreGamesAndPrivacyShowOnlyInTheChineseStoreBuild()
    {
        StartGame(guoNei: false);
        Assert.False(Obj("Canvas/more").activeSelf);
        Assert.False(Obj("Canvas/privacy").activeSelf);

        StartGame(guoNei: true);
        Assert.True(Obj("Canvas/more").activeSelf);
        Assert.True(Obj("Canvas/privacy").activeSelf);
        Obj("Canvas/more").GetComponent<MoreScript>().clickMore();
        Obj("Canvas/privacy").GetComponent<YszcScript>().clickMore();
        Assert.Contains("ADManager.more()", Output.ToString());
        Assert.Contains("ADManager.yszc()", Output.ToString());
    }

    [Fact]
    public void VivoRewardIsTakenOnceADay()
    {
        StartGame();
        var vivo = Obj("Vivo").GetComponent<VivoScript>();
        Assert.True(vivo.btn1.activeSelf);
        vivo.clickbtn();
        vivo.open();
        Assert.True(vivo.btn1.activeSelf);   // until vivo's app answers
        // The game-center answer is queued for the next frame, so only this frame runs the stored
        // callback that hides the buttons.
        Engine.Frame();
        Assert.False(vivo.btn1.activeSelf);
        Assert.False(vivo.btn2.activeSelf);
        Assert.Contains("toast(恭喜获得奖励)", Output.ToString());
        // The script stores the day of the month, and the restart below reads it and keeps btn1
        // hidden.
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("vivo_gamecenter_day"));

        StartGame();
        Assert.False(Obj("Vivo").GetComponent<VivoScript>().btn1.activeSelf);
    }
}

public class PayManagerTests : SceneTest
{
    static void AssertNoAds()
    {
        Assert.Equal(1, PlayerPrefs.GetInt("pay_noad"));
        Assert.False(PayManager._instance.adbtn.activeSelf);
        Assert.False(PayManager._instance.noadtip.activeSelf);
        Assert.False(Obj("PayManager/Canvas/banner").activeSelf);
    }

    [Fact]
    public void RemoveAdsIsRefusedUnpaidAndGrantedByTheStore()
    {
        StartGame();
        var pay = PayManager._instance;
        Assert.True(pay.adbtn.activeSelf);
        pay.click_showpay();
        Assert.True(pay.noadtip.activeSelf);
        // This frame runs Start on noads_pay, which woke when the tip was shown.
        Engine.Frame();
        pay.click_colsepaytip();
        Assert.False(pay.noadtip.activeSelf);
        pay.click_showpay();
        var tipPay = Obj("PayManager/Canvas/noadtip/noads_pay");
        tipPay.GetComponent<noads_pay>().Pay();
        bool failed = false;
        pay.pay(0, 2.99f, "Remove advertising", () => { }, () => failed = true);
        Engine.Frame();
        pay.clickbtn_noad();
        Engine.Frame();
        // Three pay requests, from noads_pay, pay and clickbtn_noad, each get the unpaid answer:
        // the first frame delivers two and the second delivers one.
        Assert.Equal(3, Regex.Matches(Output.ToString(), @"ADManager\.pay\(0, 2\.99, Remove advertising\)").Count);
        Assert.Equal(3, Regex.Matches(Output.ToString(), "toast\\(购买失败\\)").Count);
        Assert.True(failed);
        Assert.True(pay.adbtn.activeSelf);
        Assert.True(pay.noadtip.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));

        pay.paySuccess("0");   // the store's answer: only a test sends it
        AssertNoAds();
        Assert.False(tipPay.activeSelf);
    }

    [Fact]
    public void OrderZeroAndACrashedOrderGiveNoAds()
    {
        StartGame();
        PayManager._instance.orderSuccess("0");
        AssertNoAds();

        // Clears the paid flag set in the first half, so the crash case starts unpaid.
        PlayerPrefs.DeleteAll();
        StartGame();
        // The test expects the next start to grant no ads because of the crash and to reset
        // isorderCrash to 0.
        PayManager._instance.orderCrash();
        StartGame();
        AssertNoAds();
        Assert.Equal(0, PlayerPrefs.GetInt("isorderCrash"));
    }

    [Fact]
    public void AnOrderIdReachesTheCallbackRegisteredBeforeOrAfter()
    {
        StartGame();
        var ids = new List<int>();
        // The first callback is registered before the order and gets 7 when the order arrives. The
        // second, registered after it, gets the stored 7 at once. Order 7, unlike order 0, does
        // not remove ads.
        PayManager._instance.register_ordercb(ids.Add);
        PayManager._instance.orderSuccess("7");
        PayManager._instance.register_ordercb(ids.Add);
        Assert.Equal(new[] { 7, 7 }, ids);
        Assert.Equal(0, PlayerPrefs.GetInt("pay_noad"));
    }

    [Fact]
    public void StartHidesTheButtonWhenPaidOrInTheChineseStoreBuild()
    {
        StartGame(guoNei: true);
        Assert.False(PayManager._instance.adbtn.activeSelf);

        PlayerPrefs.SetInt("pay_noad", 1);
        // After Engine.Clear and BuildScene, no frame has run Start yet, so the button stays shown
        // until the frame hides it for the stored paid flag.
        Engine.Clear();
        Program.BuildScene(false);
        Assert.True(PayManager._instance.adbtn.activeSelf);
        Engine.Frame();
        Assert.False(PayManager._instance.adbtn.activeSelf);
    }

    [Fact]
    public void BindPayBtnActiveShowsTheButtonWithItsPanel()
    {
        StartGame();
        var panel = Obj("PayManager/Canvas/Panel");
        var pay = PayManager._instance;
        panel.SetActive(false);
        Assert.False(pay.adbtn.activeSelf);
        panel.SetActive(true);
        Assert.True(pay.adbtn.activeSelf);

        pay.adbtn.SetActive(false);
        // The new Panel's script wakes while no PayManager is set, and the test expects the button
        // to be shown once the frame runs Start.
        PayManager._instance = null;   // PayManager not there yet
        new GameObject("Panel").AddComponent<BindPayBtnActive>();
        PayManager._instance = pay;    // it comes a frame later
        Engine.Frame();
        Assert.True(pay.adbtn.activeSelf);

        // With the paid flag set, showing the panel again leaves the button hidden.
        PlayerPrefs.SetInt("pay_noad", 1);
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.False(pay.adbtn.activeSelf);
    }
}
