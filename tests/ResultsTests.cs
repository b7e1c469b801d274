using System;
using System.Linq;
using Xunit;

/// <summary>
/// The results screen, reading a day's results from the five servers.
/// </summary>
public class ResultsTests
{
    /// <summary>
    /// Each server folder holds one file per date under this path.
    /// </summary>
    const string Day = "Fun_GET_sp_searchresult_datewise/";

    [Fact]
    public void FiveServersMakeARowADrawTimeThenAnotherDateIsRead()
    {
        using var game = new Game(0);
        for (int k = 1; k <= 5; k++)
        {
            // Servers 1 to 5 each get today's file with two draws and a first-of-month file with
            // one.
            game.Write("results" + k + "/" + Day + DateTime.Today.ToString("yyyy-MM-dd") + ".json", "[{\"drawtime\":\"09:00 AM\",\"result\":\"ABC" + k + k + k + "\"},{\"drawtime\":\"09:15 AM\",\"result\":\"ABC" + k + "0" + k + "\"}]");
            game.Write("results" + k + "/" + Day + DateTime.Today.ToString("yyyy-MM") + "-01.json", "[{\"drawtime\":\"10:00 AM\",\"result\":\"ABC" + k + "2" + k + "\"}]");
        }
        game.Do("scene 4");
        game.host.Wait(0.1f);
        var results = game.Get<resultApkSeperate>("results");
        // Each row is the draw time, then one column per server in server order, with the leading
        // ABC dropped.
        Assert.Equal(new[] { "    09:00 AM    111    222    333    444    555", "    09:15 AM    101    202    303    404    505" }, results.resultsGroup.Select(r => r.nums.text));
        Assert.Equal(DateTime.Today.ToString("yyyy - MM - dd"), game.Text("dateClear"));

        // Day index 0 is the 1st, so the -01 file is read and the scene stays 4.
        game.Do("pick day 0", "click viewDateResults");
        game.host.Wait(0.1f);
        Assert.Equal(4, game.host.scene);
        Assert.Equal(new[] { "    10:00 AM    121    222    323    424    525" }, results.resultsGroup.Select(r => r.nums.text));
        Assert.Equal(1, results.indiParent.childCount);

        game.Do("click exit");
        Assert.True(game.host.quit);
    }

    [Fact]
    public void ViewingTwiceAtOnceAndAServerWithFewerDrawsGiveOneSetOfRows()
    {
        using var game = new Game(4);
        for (int k = 1; k <= 5; k++)
        {
            // Server 2 lacks 09:15, so that row has four numbers with no gap.
            game.Write("results" + k + "/" + Day + DateTime.Today.ToString("yyyy-MM-dd") + ".json", "[{\"drawtime\":\"09:00 AM\",\"result\":\"ABC" + k + k + k + "\"}" + (k == 2 ? "]" : ",{\"drawtime\":\"09:15 AM\",\"result\":\"ABC" + k + "0" + k + "\"}]"));
        }
        game.host.Wait(0.1f);
        // Two clicks before the reads finish still produce one set of rows.
        game.Do("click viewDateResults", "click viewDateResults");
        game.host.Wait(0.1f);
        Assert.Equal(new[] { "    09:00 AM    111    222    333    444    555", "    09:15 AM    101    303    404    505" }, game.Get<resultApkSeperate>("results").resultsGroup.Select(r => r.nums.text));
        Assert.Equal(2, game.host.Find("rows").transform.childCount);
    }

    [Fact]
    public void RefusedServerSetsNetworkErrorAndLoadsSceneZero()
    {
        using var game = new Game(4, serve: false);
        // The static is cleared first, so the assertion proves this run set it.
        loginID.networkError = null;
        game.host.Wait(0.1f);
        Assert.Equal(0, game.host.scene);
        Assert.Equal("Slow Connection Detected", loginID.networkError);
    }

    [Fact]
    public void MonthsListedInDayContainHaveThirtyOneDaysAndTheOthersThirty()
    {
        using var game = new Game(4);
        var results = game.Get<resultApkSeperate>("results");
        game.host.Wait(0.1f);
        // dayContain holds zero-based month indices. The current month is expected there, giving
        // 31 day options.
        Assert.Contains(DateTime.Today.Month - 1, results.dayContain);
        Assert.Equal(31, results.day.options.Count);
        Assert.Equal(DateTime.Today.Day - 1, results.day.value);
        // Without the current month, reopening rebuilds the list as 01 to 30.
        results.dayContain.Remove(DateTime.Today.Month - 1);
        results.resultsOpenFunc();
        game.host.Wait(0.1f);
        Assert.Equal(Enumerable.Range(1, 30).Select(d => d.ToString("00")), results.day.options.Select(o => o.text));
    }
}
