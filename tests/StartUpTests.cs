/*
 * Starts the app from the shipped data with no update server running. It checks the frame rate and
 * sleep settings, where the loading view is placed, and that the main code is loaded from its
 * bundle and started. It also checks that components can be added by type name from that code, and
 * that a missing language bundle or a missing or damaged code bundle stops start-up.
 */
using System.IO;
using System.Linq;
using Assets.Plugins;
using com.game.module;
using com.game.start;
using UnityEngine;
using Xunit;

/// <summary>Start-up, the main code, components by name.</summary>
public class StartUpTests : HostTest
{
    [Fact]
    public void StartUpOpensTheLoadingViewFromTheShippedData()
    {
        GameObject app = StartApp();
        Frames();

        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Same(app.transform.Find("uiroot(Clone)/viewtree").gameObject, ViewTree.go);
        Assert.Null(app.transform.Find("uiroot(Clone)/viewtree/Logo"));
        UpdateView view = UpdateView.Instance;
        Assert.Same(ViewTree.go.transform, view.obj.transform.parent);
        Assert.True(view.obj.transform.Find("center/offset/Model").gameObject.activeSelf);
        Assert.Contains("UILabel asset_size: 正在检查更新…", Printed);
        // With nothing served, the checking text is followed by the server failure text.
        Assert.Contains("UILabel asset_size: 无法连接更新服务器", Printed);
    }

    [Fact]
    public void TheMainCodeIsLoadedFromItsBundleAndStarted()
    {
        StartApp();
        Frames();

        Assert.NotNull(AppStart.MainAssembly.GetType("com.game.Main"));
        // The line for adding the main component and its start line must be printed back to back.
        Assert.Contains("gameObject.AddComponent(type) main == null False\ncom.game.Main started", Printed);
    }

    [Fact]
    public void ComponentsAreAddedByNameFromTheMainCode()
    {
        StartApp();
        Frames();
        GameObject go = new GameObject("skill");

        Component added = go.AddComponent<DynamicComponentHelper>().AddComponent("com.game.SkillLogic.ButterflySkill");
        go.AddComponent<ButterflySkillData>();
        Frames(2);

        Assert.Equal(AppStart.MainAssembly, added.GetType().Assembly);
        // Exactly two start lines from this type are expected once both components are added and
        // two frames have run.
        Assert.Equal(2, Printed.Split('\n').Count(l => l == "com.game.SkillLogic.ButterflySkill started"));
    }

    [Fact]
    public void AMissingLocalBundleStopsStartUpWithItsError()
    {
        string data = CopyData();
        File.Delete(Path.Combine(data, "StreamingAssets", "Xml", "zh.assetbundle"));

        StartApp();
        Frames();

        Assert.Contains("Error: 获取语言文件失败:", Printed);
        // Start-up stops before either the loading view object or the main assembly is made.
        Assert.Null(UpdateView.Instance.obj);
        Assert.Null(AppStart.MainAssembly);
    }

    [Fact]
    public void AMissingOrDamagedCodeBundleLogsItsErrorAndAddsNothing()
    {
        string data = CopyData();
        File.Delete(Path.Combine(data, "StreamingAssets", AppStart.codeLibFileName));
        GameObject app = StartApp();
        Frames();
        Assert.Contains("Error: 脚本文件加载错误", Printed);

        Directory.CreateDirectory(Path.Combine(Persistent, "Code"));
        // A 64-byte file of zeros in the persistent store is not a loadable assembly, so the
        // second APP_Start must log an exception rather than start the main code.
        File.WriteAllBytes(Path.Combine(Persistent, AppStart.codeLibFileName), new byte[64]);
        app.GetComponent<AppStart>().APP_Start();
        Frames();

        Assert.Contains("Exception", Printed);
        Assert.Null(AppStart.MainAssembly);
        Assert.DoesNotContain("com.game.Main started", Printed);
    }
}
