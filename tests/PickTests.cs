using System;
using System.Linq;
using TMPro;
using Xunit;

/// <summary>
/// Draw times picked ahead in the thousand, card and football games.
/// </summary>
public class PickTests
{
    /// <summary>
    /// Formats with the current culture's short time pattern, the same form the picked times are
    /// compared in.
    /// </summary>
    static string T(int hour, int minute)
    {
        return DateTime.Today.AddHours(hour).AddMinutes(minute).ToString("t");
    }

    static Game Thousand(int hour, int minute)
    {
        var game = new Game(1);
        // Scene 1 takes its first draw from datevalue1. Scenes 2 and 3 take it from dateValue5.
        game.Get<apiMain>("game").datevalue1 = DateTime.Today.AddHours(hour).AddMinutes(minute);
        return game;
    }

    [Fact]
    public void ThousandGamePicksTheFirstNQuarterHours()
    {
        using Game game = Thousand(9, 0);
        game.Do("click openAdvancePanel");
        // From 9:00 there are 52 quarter-hour slots, so slot 51 is 9:00 + 51 × 15 min = 21:45.
        Assert.Equal("Remaining Draw : 52", game.Text("totalText"));
        Assert.Equal(T(21, 45), game.Get<timeToggleClass>("time51").times);
        game.Do("type selectNums 3", "click numSelect", "click closeAdvancePanel");
        Assert.Equal(new[] { T(9, 0), T(9, 15), T(9, 30) }, game.Get<advanceBet>("advancePanel").selectedTimes);
        // Three picks at 10 each give 30. The doubled field shows ten times that.
        Assert.Equal("30", game.Text("betText"));
        Assert.Equal("300", game.Text("betDoubleText"));
        Assert.Equal("3", game.Text("selectedText"));
        Assert.False(game.host.Find("advancePanel").activeSelf);
    }

    [Theory]
    [InlineData(2, 10, 0, 48)]
    [InlineData(3, 10, 15, 47)]
    public void CardAndFootballGamesPickTheFirstNQuarterHours(int scene, int hour, int minute, int shown)
    {
        using var game = new Game(scene);
        // Both scenes get 10:00. Scene 2 shows 48 slots from 10:00, and scene 3 shows 47 slots
        // from 10:15. Both end at 21:45.
        game.Get<mainLogicATwo>("game").dateValue5 = DateTime.Today.AddHours(10);
        game.Do("click openAdvancePanel");
        Assert.Equal("Remaining Draw : " + shown, game.Text("totalText"));
        game.Do("type selectNums 2", "click numSelect");
        Assert.Equal("50", game.Text("betText"));
        game.Do("click closeAdvancePanel");
        // The panel's component type differs by scene, so the first MonoBehaviour is read
        // dynamically.
        dynamic advance = game.host.Find("advancePanel").GetComponents<UnityEngine.MonoBehaviour>()[0];
        Assert.Equal(new[] { T(hour, minute), T(hour, minute + 15) }, advance.selectedTimes);
        Assert.Equal("20", game.Text("betText"));
        game.Do("click openAdvancePanel", "click numSelect");
        Assert.Equal("100", game.Text("betText"));
    }

    [Fact]
    public void NumSelectOutsideOneToTheShownSlotsPicksNone()
    {
        using Game game = Thousand(21, 0);
        game.Do("click openAdvancePanel");
        // Zero, more than the 4 shown slots (21:00 to 21:45), and non-numeric input all pick
        // nothing.
        foreach (string n in new[] { "0", "5", "x" })
        {
            game.Do("type selectNums " + n, "click numSelect");
            Assert.DoesNotContain(game.Get<advanceBet>("advancePanel").timeToogles, t => t.thisToggle.isOn);
        }
        game.Do("type selectNums 4", "click numSelect");
        Assert.Equal(4, game.Get<advanceBet>("advancePanel").timeToogles.Count(t => t.thisToggle.isOn));
        // The five-minute view from 21:00 shows 12 slots (21:00 to 21:55), so 13 is out of range.
        game.Do("click onOutSelect", "type selectNums 13", "click numSelect");
        Assert.Equal("Remaining Draw : 12", game.Text("totalText"));
        Assert.DoesNotContain(game.Get<advanceBet>("advancePanel").timeToogles, t => t.thisToggle.isOn);
    }

    [Fact]
    public void PicksOutsideThePanelUseFiveMinuteSlotsAndOnlyInSceneNumTwo()
    {
        using Game game = Thousand(9, 0);
        var advance = game.Get<advanceBet>("advancePanel");
        game.Do("click onOutSelect");
        Assert.Equal("Remaining Draw : 52", game.Text("totalText"));
        // Five-minute slots: 9:00 + 51 × 5 min = 13:15.
        Assert.Equal(T(13, 15), advance.timeToogles[51].times);
        game.Do("type outSelectNums 2", "click numSelect");
        Assert.Equal(new[] { T(9, 0), T(9, 5) }, advance.selectedTimes);
        Assert.Equal("200", game.Text("betDoubleText"));
        // With sceneNum changed to 1, numSelect leaves no picks.
        game.Get<thousandmainLogic>("game").sceneNum = 1;
        game.Do("click numSelect");
        Assert.Empty(advance.selectedTimes);
    }

    [Fact]
    public void SelectAllRecordsOnlyWithTheNumberBoxHidden()
    {
        using Game game = Thousand(21, 0);
        var advance = game.Get<advanceBet>("advancePanel");
        // With the panel open, selectAll records nothing.
        game.Do("click openAdvancePanel", "click selectAll");
        Assert.Empty(advance.selectedTimes);
        game.Do("click closeAdvancePanel", "click delect", "click onOutSelect", "click selectAll");
        // All 12 five-minute slots from 21:00 at 10 each give 120. A second selectAll clears them.
        Assert.Equal(12, advance.selectedTimes.Count);
        Assert.Equal("120", game.Text("betText"));
        game.Do("click selectAll");
        Assert.Empty(advance.selectedTimes);
    }

    [Fact]
    public void ClearAllDropsThePicks()
    {
        using Game game = Thousand(9, 0);
        game.Do("click onOutSelect", "type outSelectNums 2", "click numSelect", "type selectNums 2", "click clearAll");
        Assert.Empty(game.Get<advanceBet>("advancePanel").selectedTimes);
        Assert.Equal("", game.Get<TMP_InputField>("selectNums").text);
        Assert.Equal("", game.Get<TMP_InputField>("outSelectNums").text);
        // Clearing returns the single-draw figures: 10, 100 and a count of 0.
        Assert.Equal("10", game.Text("betText"));
        Assert.Equal("100", game.Text("betDoubleText"));
        Assert.Equal("0", game.Text("selectedText"));
    }

    [Theory]
    [InlineData(1, 21, 30, 2)]
    [InlineData(1, 8, 45, 52)]
    [InlineData(2, 21, 30, 2)]
    [InlineData(2, 9, 45, 48)]
    [InlineData(3, 9, 30, 48)]
    public void SlotsAreShownFromTheFirstDrawInsideTheDayWindow(int scene, int hour, int minute, int shown)
    {
        using var game = new Game(scene);
        DateTime first = DateTime.Today.AddHours(hour).AddMinutes(minute);
        if (scene == 1)
        {
            game.Get<apiMain>("game").datevalue1 = first;
        }
        else
        {
            game.Get<mainLogicATwo>("game").dateValue5 = first;
        }
        game.Do("click openAdvancePanel");
        Assert.Equal("Remaining Draw : " + shown, game.Text("totalText"));
    }
}
