/*
 * Checks the channel SDK bridge with the platform set to Android. It covers what start-up requests
 * and how replies sent to AppStart by method name fill SDKManager's login, update and phone data.
 * It also covers how the run mode picks the Android call for each request and payment, and when
 * re-login callbacks fire. Expected calls are matched against Printed as lines built by Calls.
 */
using Assets.Plugins.SDKManager;
using com.game.SDK;
using com.game.start;
using UnityEngine;
using Xunit;

/// <summary>Channel SDK requests and replies on the Android stand-in.</summary>
public class SdkTests : HostTest
{
    /// <summary>
    /// Runs before every test here, so each test starts with the Android platform setting; one test
    /// clears it partway through.
    /// </summary>
    public SdkTests()
    {
        Setting("UNITY_PLATFORM", "Android");
    }

    /// <summary>
    /// Calls("a()", "b()") gives "Android currentActivity.a()\nAndroid currentActivity.b()\n", with
    /// one line per call and a trailing newline.
    /// </summary>
    private static string Calls(params string[] calls)
    {
        return "Android currentActivity." + string.Join("\nAndroid currentActivity.", calls) + "\n";
    }

    [Fact]
    public void StartUpOnAndroidInitialisesTheTwChannelAndLogsIn()
    {
        StartApp();
        Frames(1);

        Assert.Equal((int)AppRunMode.tw_UC, AppStart.RunMode);
        // These five calls must appear in exactly this order.
        Assert.Contains(Calls("InitSDK_tw()", "Login_tw()", "getNetWorkType()", "getOperator()", "GetSDKName()"), Printed);
    }

    [Fact]
    public void RepliesFromTheAndroidSideReachAppStartByName()
    {
        StartApp();
        // The six comma-separated fields land in _suid, _verifyToken, _platformName, _timestamp,
        // _signStr and _targetServer, in that order.
        Send("AppStart LoginComplete 1001,tok,alice,0,sig,tw");
        Send("AppStart SetSDKName inmobi_mycard_tw");
        Send("AppStart ReceiveNetWorkType wifi");
        Send("AppStart ReceiveOperator 46000");

        com.game.SDK.PlatformLoginResult login = SDKManager.loginResult;
        Assert.Equal((byte)EnumLoginResult.登陆成功, login.result);
        Assert.Equal(new[] { "1001", "tok", "alice", "0", "sig", "tw" },
            new[] { login._suid, login._verifyToken, login._platformName, login._timestamp, login._signStr, login._targetServer });
        Assert.Equal("inmobi_mycard_tw", SDKManager.SDK_Name);
        // The test expects the InMobi start line with AppStart.Inmobi75AppId once this SDK name
        // has arrived.
        Assert.Contains("InMobi initialized with app id " + AppStart.Inmobi75AppId, Printed);
        Assert.Equal("wifi", SDKManager.PhoneInfo.netWorkType);
        Assert.Equal("46000", SDKManager.PhoneInfo.phoneOperator);

        Send("AppStart QuitGame");
        Assert.True(Host.quit);
    }

    [Fact]
    public void ReLoginKeepsItsFlagAndCallback()
    {
        SdkAccessBase access = new SdkAccessBase();
        SdkAccessBase.SDKCallback callback = () => { };

        access.ReLogin(callback);

        Assert.True(access.IsReLogin);
        Assert.Same(callback, access.ReLoginCallback);
    }

    [Fact]
    public void RequestsFollowTheRunModeAndNothingIsCalledOffAndroid()
    {
        // StartApp is not called and Printed is compared whole, so exactly four calls may be
        // printed. Change-user in mode 1 gives two calls, role creation in mode 2 gives one,
        // before-quit in mode 4 gives none and role level in mode 4 gives one. With the platform
        // cleared, SDKInit and SaveNoticeData print nothing.
        AppStart.RunMode = 1;
        SDKManager.SDKChangeLoginUser();
        AppStart.RunMode = 2;
        SDKManager.SDKCreateRoleLog("role", "s1");
        AppStart.RunMode = 4;
        SDKManager.SDKBeforeQuitGame();
        SDKManager.SDKRoleLevelLog("9", "s1");
        Setting("UNITY_PLATFORM", null);
        SDKManager.SDKInit();
        SDKManager.SaveNoticeData("1000", "notice");

        Assert.Equal(Calls("CleanLoginData()", "Login()", "CreateRoleLog_91(role, s1)", "RoleLevelLog_tw(9, s1)"), Printed);
    }

    [Fact]
    public void PayRoutesByModeAndMapsTwProductIds()
    {
        AppStart.RunMode = 1;
        SDKManager.Pay("s1", 100, 10);
        AppStart.RunMode = 2;
        SDKManager.Pay("s1", 100, 10);
        AppStart.RunMode = 4;
        SDKManager.Pay("s1", 300, 30);
        SDKManager.Pay("s1", 301, 30);

        // In mode 4 the amount 300 maps to product mxqy1_product_2, while 301 has no mapping and
        // sends an empty product id. Modes 1 and 2 pass the 10 through, and mode 2 also repeats
        // the 100.
        Assert.Equal(Calls("PayNew(s1, 10, diamond)", "SDK91Recharge(10, 10, 100, 100钻石, 1, s1, 充值成功!)",
            "PayNew_tw(s1, 30, mxqy1_product_2)", "PayNew_tw(s1, 30, )"), Printed);
    }

    [Fact]
    public void TheReLoginCallbackRunsOnceAfterASuccessAndAfterAnException()
    {
        AppStart.RunMode = 4;
        StartApp();
        Frames(1);
        int calls = 0;

        SDKManager.ReLogin(() => calls++);
        Assert.True(SDKManager.isReLogin);
        Assert.EndsWith(Calls("Login_tw()"), Printed);
        Send("AppStart LoginComplete 1,t,n,0,s,tw");
        // The second success must not run the callback again, so calls stays at 1 and the flag is
        // cleared.
        Send("AppStart LoginComplete 1,t,n,0,s,tw");
        Assert.Equal(1, calls);
        Assert.False(SDKManager.isReLogin);

        SDKManager.ReLogin(() => calls++);
        // A login exception also runs the pending callback once and records the message with its
        // fixed prefix.
        Send("AppStart LoginException timeout");
        Assert.Equal(2, calls);
        Assert.Equal("登陆发生异常：timeout", SDKManager.loginResult.msg);
        Assert.Equal((byte)EnumLoginResult.登陆发生异常, SDKManager.loginResult.result);
    }

    [Fact]
    public void UpdateResultsAndPayFailuresAreKept()
    {
        StartApp();
        string failed = null;
        SDKManager.instance.PayFailCallback = msg => failed = msg;

        Send("AppStart PayFail_tw cancelled");
        Send("AppStart NotNewVersion");
        Assert.Equal((byte)EnumUpdateResult.不需要更新, SDKManager.updateResult.result);
        // Cancelling a normal update only records the result and the app keeps running. Cancelling
        // a forced update records the exception result and quits.
        Send("AppStart CancelNormalUpdate");
        Assert.Equal((byte)EnumUpdateResult.取消了普通更新, SDKManager.updateResult.result);
        Assert.False(Host.quit);
        Send("AppStart CancelForceUpdate");

        Assert.Equal("cancelled", failed);
        Assert.Equal((byte)EnumUpdateResult.更新发生异常, SDKManager.updateResult.result);
        Assert.True(Host.quit);
    }
}
