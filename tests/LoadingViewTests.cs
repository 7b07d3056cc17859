/*
 * Drives the loading view of a started app: chest button presses and the model's animator states,
 * closing the view, size and percent formatting, and the Android back key during an update. Each
 * test starts the app with StartApp, advances it with Frames, sends input with Send and checks the
 * text gathered in Printed.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The loading view.</summary>
public class LoadingViewTests : HostTest
{
    [Fact]
    public void TheChestButtonsDriveTheModelAndCloseViewDropsTheView()
    {
        StartApp();
        Frames();

        Send("LeftChestBtn OnPress True");
        Send("RightChestBtn OnPress True");
        Send("LeftChestBtn OnPress True");
        Send("RightChestBtn OnPress False");
        // Left pressed, right pressed, left pressed again, then right released give the states 3,
        // 4, 3, 0 in that order.
        Assert.Contains("Animator Chest: State = 3\nAnimator Chest: State = 4\nAnimator Chest: State = 3\nAnimator Chest: State = 0", Printed);

        UpdateView view = UpdateView.Instance;
        view.closeView();
        Assert.Null(GameObject.Find("LoadingView(Clone)"));
        // After closeView, Instance yields a different object from the closed one.
        Assert.NotSame(view, UpdateView.Instance);
    }

    [Fact]
    public void SizesShowInBytesKilobytesOrMegabytesAndThePercentKeepsTwoDecimals()
    {
        StartApp();
        Frames();
        UpdateView view = UpdateView.Instance;

        view.setSize(1023);
        Assert.Contains("UILabel asset_size: 更新大小：1023B", Printed);
        view.setSize(1024 * 1024 - 1);
        // 1048575 bytes is 1023.999 KB, so kilobytes are cut down, not rounded up.
        Assert.Contains("UILabel asset_size: 更新大小：1023KB", Printed);
        view.setSize(1572864 + 10000);
        Assert.Contains("UILabel asset_size: 更新大小：1.5MB", Printed);

        view.setSize(3000);
        view.SetDownLoading(new WWW(Path.Combine(Root, "README.md")), 1000);
        // 1000 of 3000 bytes is 33.333…%, which is kept to two decimals.
        Assert.Equal("33.33%", view.obj.transform.Find("center/offset/Bottom/LoadingInfo/percent").GetComponent<UILabel>().text);
        Assert.Equal("1000B", view.sizeLabel.text);
    }

    [Fact]
    public void OnAndroidTheBackKeyQuitsOnlyWhileADownloadShowsProgress()
    {
        Setting("UNITY_PLATFORM", "Android");
        Serve("1.0.0", "1.0.1", "Data/a.assetbundle", "a", "Data/b.assetbundle", "b");
        StartApp();
        Send("key Escape");
        Assert.False(Host.quit);

        FramesUntil("UILabel loadinglabel");
        Send("key Escape");
        Assert.True(Host.quit);
    }
}
