using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests
{
    [Fact]
    public void WheelTurnsByRotationSpeedEachSecond()
    {
        using var game = new Game(0);
        float start = Time.time;
        game.host.Wait(2);
        // The wheel turns 10 degrees per game second; Wait runs past 2 seconds while idling, so
        // the angle is checked against the clock.
        Assert.Equal(10f * (Time.time - start), game.Get<Transform>("wheel").eulerAngles.z, 2);
    }

    [Fact]
    public void ButtonTakesANewTintEveryOneAndAHalfSecondsAndKeepsTheScreenAwake()
    {
        using var game = new Game(0);
        // Zeroed first so the check shows the button set it.
        Screen.sleepTimeout = 0;
        var blink = game.Get<blinkButton>("button");
        Color[] tints = { new Color(252f / 255, 1, 96f / 255, 1), Color.green, Color.cyan, new Color(240f / 255, 1, 96f / 255, 1) };
        game.host.Wait(1.4f);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // No tint before the first 1.5 seconds.
        Assert.Equal(default(Color), blink.rand);
        var changes = new List<float>();
        Color before = blink.rand;
        for (int i = 0; i < 3000; i++)
        {
            PlayerLoop.Frame();
            if (!blink.rand.Equals(before))
            {
                Assert.Contains(blink.rand, tints);
                changes.Add(Time.time);
                before = blink.rand;
            }
        }
        Assert.InRange(changes.Count, 39, 40);
        // A change falls on a frame, so a gap may run a little over 1.5 seconds.
        Assert.All(changes.Zip(changes.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 1.49f, 1.53f));
        Assert.NotEqual(Color.white, game.Get<Image>("button").color);
    }

    [Fact]
    public void PopupHidesAfterFourSeconds()
    {
        using var game = new Game(0);
        game.host.Wait(3.9f);
        Assert.True(game.host.Find("popup").activeSelf);
        game.host.Wait(0.2f);
        Assert.False(game.host.Find("popup").activeSelf);
    }

    [Fact]
    public void TicketIsSavedToTheFile()
    {
        using var game = new Game(1);
        string file = Path.Combine(game.data, "ticket.txt");
        game.Do("call ticket DownloadToFile \"123 x 5, 07:15\" 42 " + file);
        Assert.Equal("123 x 5, 07:15", File.ReadAllText(file));
    }

    [Fact]
    public void PromoSetsLinkCaptionAndASpriteOfTheImagesSize()
    {
        using var game = new Game(0);
        game.Write("getImageLink", "{\"imageLink\":\"" + game.address + "promo.png\",\"sentence\":\"Big draw\"}");
        // A PNG's signature and header: 40 by 30 pixels.
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 40, 0, 0, 0, 30 };
        File.WriteAllBytes(Path.Combine(game.data, "promo.png"), png);
        game.host.Wait(0.1f);
        var promo = game.Get<loginImageCall>("login");
        Assert.True(promo.link);
        Assert.Equal("Big draw", promo.line);
        Assert.Equal(new Rect(0, 0, 40, 30), promo.spriteIm.rect);
    }

    [Fact]
    public void PromoWithAnEmptyLinkLeavesLinkFalse()
    {
        using var game = new Game(0);
        game.Write("getImageLink", "{\"imageLink\":\"\",\"sentence\":\"Big draw\"}");
        game.host.Wait(0.1f);
        Assert.False(game.Get<loginImageCall>("login").link);
        // An empty link leaves the caption unset too.
        Assert.Null(game.Get<loginImageCall>("login").line);
    }
}
