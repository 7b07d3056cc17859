/*
 * Runs the hot update end to end against a served folder: the version check, then the download of
 * changed asset bundles into the persistent store. It also checks the asset list and version file
 * written afterwards, and that the next start reads the stored files. Other tests cover the forced
 * test update, equal and numerically compared versions, wiping an older store, a newer APK,
 * carrier and missing networks, and downloads that fail, differ from what was served or point
 * outside the store. Printed keeps its lines across Host.Reset, so the counts add up across runs.
 */
using System.IO;
using System.Linq;
using System.Text;
using com.game.start;
using UnityEngine;
using Xunit;

/// <summary>The asset hot update against a server on 127.0.0.1, and the test update.</summary>
public class UpdateTests : HostTest
{
    /// <summary>
    /// A language bundle that differs from the shipped one only in its checking text, so a start
    /// that shows that text has read the downloaded copy.
    /// </summary>
    private static readonly string NewWords = Shipped("Xml/zh.assetbundle").Replace("正在检查更新…", "检查新资源");

    /// <summary>
    /// Counts the printed lines that begin with the download prefix.
    /// </summary>
    private static int Downloads(string printed) { return printed.Split('\n').Count(l => l.StartsWith("已下载")); }

    [Fact]
    public void ANewerAssetVersionDownloadsTheChangedFilesAndTheNextStartReadsThem()
    {
        Serve("1.0.0", "1.0.1", "Xml/zh.assetbundle", NewWords, "Data/skill.assetbundle", "skill");
        StartApp();
        Frames();

        // The update size is the byte count of both files: the UTF-8 length of NewWords plus 5 for
        // "skill".
        Assert.Contains("UILabel asset_size: 更新大小：" + (Encoding.UTF8.GetByteCount(NewWords) + 5) + "B", Printed);
        Assert.Contains("UILabel percent: 0.00%", Printed);
        Assert.Contains("UILabel percent: 100%", Printed);
        Assert.Equal(2, Downloads(Printed));
        Assert.Equal(NewWords, File.ReadAllText(Path.Combine(Persistent, "Xml/zh.assetbundle")));
        Assert.Equal("skill", File.ReadAllText(Path.Combine(Persistent, "Data/skill.assetbundle")));
        Assert.Contains("Data/skill.assetbundle", File.ReadAllText(Path.Combine(Persistent, ClientUpdate.assetListFileName)));
        Assert.Contains("AssetVersion:1.0.1", File.ReadAllText(Path.Combine(Persistent, ClientUpdate.versionFileName)));
        Assert.Contains("com.game.Main started", Printed);

        UpdateView.Instance.closeView();
        Host.Reset();
        StartApp();
        Frames();
        Assert.Contains("UILabel asset_size: 检查新资源", Printed);
        // The count is still 2 from the first run, so the second start downloads nothing.
        Assert.Equal(2, Downloads(Printed));
    }

    [Fact]
    public void TestAssetUpdateForcesTheServerVersionThenQuits()
    {
        Serve("1.0.0", "1.0.1", "Data/skill.assetbundle", "skill");
        StartApp();
        Frames();
        FileServer server = Serve("1.0.0", "1.0.2", "Data/other.assetbundle", "other!");
        // The server's version file still names 1.0.1, so only the version passed in the message
        // can lead to fetching 1.0.2.
        server.Put("game/tw/StreamingAssets/Version/Version.assetbundle", "ApkVersion:1.0.0\nAssetVersion:1.0.1\n");

        Send("AppStart TestAssetUpdate 1.0.2");
        Frames();

        Assert.Equal(LayerMask.NameToLayer("TopUI"), UpdateView.Instance.obj.layer);
        // 6B is the length of "other!".
        Assert.Contains("UILabel asset_size: 更新大小：6B", Printed);
        Assert.Equal("other!", File.ReadAllText(Path.Combine(Persistent, "Data/other.assetbundle")));
        Assert.True(Host.quit);
    }

    [Fact]
    public void TheSameAssetVersionDownloadsNothing()
    {
        Serve("1.0.0", "1.0.0");
        StartApp();
        Frames();

        Assert.Contains("UILabel VersionInfo: Version：1.0.0", Printed);
        Assert.Equal(0, Downloads(Printed));
        Assert.Contains("com.game.Main started", Printed);
    }

    [Fact]
    public void ANewerPackagedAssetVersionWipesThePersistentStore()
    {
        File.WriteAllText(Path.Combine(Persistent, ClientUpdate.versionFileName), "ApkVersion:1.0.0\nAssetVersion:0.9.0\n");
        Directory.CreateDirectory(Path.Combine(Persistent, "Old"));
        File.WriteAllText(Path.Combine(Persistent, "Old", "a.assetbundle"), "a");
        StartApp();
        Frames();

        // The stored asset version 0.9.0 is below the packaged one, so everything in the
        // persistent store is removed, the version file included.
        Assert.Empty(Directory.GetFileSystemEntries(Persistent));
        Assert.Contains("com.game.Main started", Printed);
    }

    [Fact]
    public void VersionPartsCompareAsNumbers()
    {
        File.WriteAllText(Path.Combine(Persistent, ClientUpdate.versionFileName), "ApkVersion:1.0.0\nAssetVersion:1.0.9\n");
        Serve("1.0.0", "1.0.10", "Data/skill.assetbundle", "skill");
        StartApp();
        Frames();
        // As text, "1.0.10" would sort before "1.0.9". Compared part by part, 10 beats 9, so the
        // one file is fetched.
        Assert.Equal(1, Downloads(Printed));

        UpdateView.Instance.closeView();
        Host.Reset();
        string data = CopyData();
        // Now the packaged version 1.0.9 is below the stored 1.0.10, so the store must be kept and
        // nothing fetched again.
        File.WriteAllText(Path.Combine(data, "StreamingAssets", ClientUpdate.versionFileName), "ApkVersion:1.0.0\nAssetVersion:1.0.9\n");
        StartApp();
        Frames();
        Assert.Equal("skill", File.ReadAllText(Path.Combine(Persistent, "Data/skill.assetbundle")));
        Assert.Equal(1, Downloads(Printed));
    }

    [Fact]
    public void ANewerApkOnAndroidShowsItsTextAndTheButtonOpensTheDownloadPage()
    {
        Setting("UNITY_PLATFORM", "Android");
        Serve("1.1.0", "1.0.0");
        StartApp();
        Frames();
        Assert.Contains("UILabel asset_size: " + Word("NewApkVersion"), Printed);

        Send("button OnClick");

        Assert.Contains("Application.OpenURL " + ClientUpdate.OpenURL, Printed);
        Assert.DoesNotContain("com.game.Main started", Printed);
    }

    [Fact]
    public void OnACarrierNetworkOutsideTwTheDownloadWaitsForTheButton()
    {
        AppStart.LanguageMode = "zh";
        Setting("UNITY_NETWORK", "ReachableViaCarrierDataNetwork");
        Serve("1.0.0", "1.0.1", "Data/skill.assetbundle", "skill");
        StartApp();
        Frames();

        // Outside tw on a carrier network the update asks first. It shows 0B with the Wi-Fi tip
        // and a visible button, and downloads nothing until the button is clicked.
        Assert.Contains("UILabel asset_size: " + Word("NetTip"), Printed);
        Assert.Equal("0B " + Word("WiFiTip"), UpdateView.Instance.sizeLabel.text);
        Assert.True(UpdateView.Instance.button.activeSelf);
        Assert.Equal(0, Downloads(Printed));

        Send("button OnClick");
        Frames();

        Assert.False(UpdateView.Instance.button.activeSelf);
        Assert.Equal(1, Downloads(Printed));
        Assert.Contains("com.game.Main started", Printed);
    }

    [Fact]
    public void WithNoNetworkTheCheckWaits()
    {
        Setting("UNITY_NETWORK", "NotReachable");
        StartApp();
        Frames();
        Assert.Contains("UILabel asset_size: " + Word("NetFail"), Printed);
        // Without a network the check waits instead of reporting a server failure, then goes on
        // once the network setting is cleared.
        Assert.DoesNotContain(Word("ServerFail"), Printed);

        Setting("UNITY_NETWORK", null);
        Frames();
        Assert.Contains("com.game.Main started", Printed);
    }

    [Fact]
    public void AFailedOrAlteredDownloadOrAPathOutsideTheStoreStopsTheUpdate()
    {
        FileServer server = Serve("1.0.0", "1.0.1", "Data/skill.assetbundle", "skill");
        // The listed file is removed on the server, so its download fails.
        File.Delete(Path.Combine(server.Folder, "game/tw/StreamingAssets/v_1_0_1/StreamingAssets/Data/skill.assetbundle"));
        StartApp();
        Frames();
        Assert.Contains("UILabel size: " + Word("DownFail"), Printed);

        UpdateView.Instance.closeView();
        Host.Reset();
        // The served file is replaced with other content, so the download no longer matches what
        // was announced and must not be written.
        Serve("1.0.0", "1.0.1", "Data/skill.assetbundle", "skill").Put("game/tw/StreamingAssets/v_1_0_1/StreamingAssets/Data/skill.assetbundle", "skill, changed");
        StartApp();
        Frames();
        Assert.Equal(2, Printed.Split('\n').Count(l => l == "UILabel size: " + Word("DownFail")));
        Assert.False(File.Exists(Path.Combine(Persistent, "Data/skill.assetbundle")));

        UpdateView.Instance.closeView();
        Host.Reset();
        Serve("1.0.0", "1.0.1", "../evil.assetbundle", "evil");
        StartApp();
        Frames();
        Assert.Contains("UILabel size: " + Word("StoreFail"), Printed);
        // A listed path that climbs out of the store is refused with the store failure text, and
        // nothing is written beside the store.
        Assert.False(File.Exists(Path.Combine(Persistent, "..", "evil.assetbundle")));

        // None of the three runs writes a version file or starts the main code.
        Assert.False(File.Exists(Path.Combine(Persistent, ClientUpdate.versionFileName)));
        Assert.DoesNotContain("com.game.Main started", Printed);
    }
}
