/*
 * Checks the FPS overlay by running host frames and reading the printed console output. One test
 * checks the figure in the box after about 40 frames. The other, on Android, checks the memory
 * button's cycle: query, reply, then reset.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using com.game.utils;
using UnityEngine;
using Xunit;

/// <summary>The FPS overlay and its memory query.</summary>
public class FpsTests : HostTest
{
    [Fact]
    public void TheBoxShowsFramesPerSecondWithTwoDecimals()
    {
        new GameObject("fps").AddComponent<FPS>();
        for (int i = 0; i < 40; i++)
        {
            Host.Frame();
            Thread.Sleep(20);
        }

        Match figure = Regex.Matches(Printed, @"GUI\.Box:  FPS: (\d+\.\d\d)\n").Last();
        // With a 20 ms sleep per frame, the rate stays below about 50, so 60 bounds it from above.
        Assert.InRange(float.Parse(figure.Groups[1].Value), 5f, 60f);
    }

    [Fact]
    public void OnAndroidTheMemoryQueryRunsWhileItIsOn()
    {
        Setting("UNITY_PLATFORM", "Android");
        FPS fps = new GameObject("fps").AddComponent<FPS>();
        Frames(2);
        Assert.False(fps.enabled);
        Assert.DoesNotContain("GUI.", Printed);

        fps.enabled = true;
        fps.updateMemoryInterval = 1;
        while (Time.realtimeSinceStartup < 1.5f) Thread.Sleep(50);
        Send("fps ReceiveMemory 100MB");
        Send("click query mem");
        Frames(3);
        Assert.Single(Regex.Matches(Printed, "getMemory"));
        Send("fps ReceiveMemory 512MB");
        // Send runs one frame, so the reply must already be drawn on the button when Send returns.
        Assert.Contains("GUI.Button: mem:512MB", Printed);
        Assert.DoesNotContain("100MB", Printed);

        // Clicking the reply resets the button to its query text, and a reply sent after the reset
        // must not be shown.
        Send("click mem:512MB");
        Send("fps ReceiveMemory 600MB");
        Frames(2);
        Assert.Equal("query mem", FPS.memory);
        Assert.Contains("GUI.Button: query mem", Printed.Substring(Printed.LastIndexOf("mem:512MB")));
        Assert.DoesNotContain("600MB", Printed);
    }
}
