using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The thousand game's motor mode: bets built many at once into the five group stake tables.
/// </summary>
public class MotorTests
{
    static Game Motor(params string[] toggles)
    {
        var game = new Game(1);
        game.Do("click MotorButton");
        game.Do(toggles.Select(t => "toggle " + t + " on").ToArray());
        return game;
    }

    static Dictionary<string, int>[] Tables(Game game)
    {
        return game.Get<thousandmainLogic>("game").betvalue;
    }

    [Fact]
    public void DigitsTypesAndFiltersFillTheChosenGroupsTables()
    {
        using Game game = Motor("1", "2", "3", "td", "allDifferent", "groupA", "groupC");
        // Button 15 sets stake 5; three different digits give six orders at 5 each, 6x5=30 per
        // group, 60 over groups A and C.
        game.Do("click 15", "click generateNumbersThree");
        string[] keys = { "123", "132", "213", "231", "312", "321" };
        Assert.Equal(keys, Tables(game)[0].Keys);
        Assert.Equal(keys, Tables(game)[2].Keys);
        Assert.All(Tables(game)[0].Values, stake => Assert.Equal(5, stake));
        Assert.Empty(Tables(game)[1]);
        Assert.Equal("123,132,213,231,312,321,", game.Text("text0"));
        Assert.Equal("6x5=30", game.Text("textTotal0"));
        Assert.Equal("60", game.Text("betDoubleText"));
    }

    [Theory]
    [InlineData("triples", "111,222,", "111B,222B,", "", "", "", "")]
    [InlineData("pairs", "112,121,122,211,212,221,", "112B,121B,122B,211B,212B,221B,", "11*,22*,", "*11,*22,", "1*1,2*2,", "11,22,")]
    [InlineData("allDifferent", "", "", "12*,21*,", "*12,*21,", "1*2,2*1,", "12,21,")]
    public void EachFilterTakesItsClassUnderEachTypesMarker(string filter, params string[] texts)
    {
        using Game game = Motor("1", "2", "allTwo", filter, "groupB");
        game.Do("click generateNumbersThree");
        Assert.Equal(texts, Enumerable.Range(0, 6).Select(i => game.Text("text" + i)));
        Assert.Equal(texts.SelectMany(t => t.Split(',', System.StringSplitOptions.RemoveEmptyEntries)), Tables(game)[1].Keys);
    }

    [Fact]
    public void StakeButtonSetsTheStakeAndLightsItsImageAlone()
    {
        using Game game = Motor();
        Assert.True(game.host.Find("im0").activeSelf);
        // Button 320 is index 3 with stake 20, so only im3 lights.
        game.Do("click 320");
        Assert.Equal(20, game.Get<motorMode>("motor").money);
        Assert.Equal(new[] { false, false, false, true, false, false }, game.Get<motorMode>("motor").ims.Select(i => i.activeSelf));
    }

    [Fact]
    public void RangeAndTypedNumbersAddRowsAndStakesThenClearNewMotorEmptiesThem()
    {
        using Game game = Motor("groupA", "groupB");
        game.Do("click NewMotoOpen", "type fromRange 007", "type toRange 009", "click setRange");
        Assert.Equal(new[] { "007", "008", "009" }, Tables(game)[1].Keys);
        Transform listing = game.host.Find("listing").transform;
        // Three numbers in two groups make six rows; a row reads number, type, stake, group.
        Assert.Equal(6, listing.childCount);
        Assert.Equal("007\nStraight\n1\nA", listing.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("", game.Get<TMP_InputField>("fromRange").text);
        game.Do("click 15", "type NewNum 008", "click indiAdd");
        // 008 already held 1 in group A from the range; stake 5 adds to it.
        Assert.Equal(6, Tables(game)[0]["008"]);
        Assert.Equal(8, listing.childCount);
        // The range gives 3 numbers x 1 x 2 groups = 6, plus 008 at 5 in both groups = 10, so 16.
        Assert.Equal("16", game.Text("betDoubleText"));
        game.Do("click clearNewMotor");
        Assert.All(Tables(game), table => Assert.Empty(table));
        Assert.Equal("0", game.Text("betDoubleText"));
        Assert.Equal(0, listing.childCount);
    }

    [Theory]
    [InlineData("009", "007")]
    [InlineData("007", "007")]
    [InlineData("7", "009")]
    public void ReversedEqualOrShortRangesAddNothing(string from, string to)
    {
        using Game game = Motor("groupA");
        // A reversed or equal range, a short from and a number not three digits long add nothing
        // and leave the fields as typed.
        game.Do("click NewMotoOpen", "type fromRange " + from, "type toRange " + to, "click setRange", "type NewNum 12", "click indiAdd");
        Assert.Empty(Tables(game)[0]);
        Assert.Equal(0, game.host.Find("listing").transform.childCount);
        Assert.Equal(from, game.Get<TMP_InputField>("fromRange").text);
        Assert.Equal("12", game.Get<TMP_InputField>("NewNum").text);
    }

    [Fact]
    public void SecondSelectGroupOptionMakesBKeys()
    {
        using Game game = Motor("groupA");
        game.Do("click NewMotoOpen", "pick selectGroup 1", "type fromRange 007", "type toRange 008", "click setRange", "type NewNum 123", "click indiAdd", "type NewNum 123", "click indiAdd");
        // Box adds a B to each key; the same number twice sums its stakes.
        Assert.Equal(new Dictionary<string, int> { ["007B"] = 1, ["008B"] = 1, ["123B"] = 2 }, Tables(game)[0]);
    }

    [Fact]
    public void ClearMotorActsOnlyWithThePanelOpenAndEmptiesEveryGroupTable()
    {
        using Game game = Motor("1", "2", "3", "td", "allDifferent", "groupA", "groupB");
        game.Do("click generateNumbersThree", "click clearMotor");
        Assert.All(Tables(game), table => Assert.Empty(table));
        Assert.False(game.Get<Toggle>("td").isOn);
        Assert.Equal("", game.Text("text0"));
        Assert.Equal("0", game.Text("betDoubleText"));

        game.Do("toggle td on", "toggle allDifferent on", "toggle 1 on", "toggle 2 on", "toggle 3 on", "click generateNumbersThree");
        // click reaches clearMotor on the hidden panel, so what is left shows clearMotor's own
        // check.
        game.host.Find("motor").SetActive(false);
        game.Do("click clearMotor");
        Assert.True(game.Get<Toggle>("td").isOn);
        Assert.Equal(6, Tables(game)[0].Count);
    }

    [Fact]
    public void NormalModeLeavesMotorModeWithTheMultiplierRestored()
    {
        using Game game = Motor("1", "2", "3", "td", "allDifferent", "groupA");
        // Set away from 10 so the restore to 10 shows.
        game.Get<thousandmainLogic>("game").multiplier = 1;
        Assert.False(game.Get<Button>("MotorButton").interactable);
        game.Do("click generateNumbersThree", "click normalMode");
        Assert.True(game.Get<Button>("MotorButton").interactable);
        Assert.Equal(10, game.Get<thousandmainLogic>("game").multiplier);
        Assert.False(game.host.Find("motor").activeSelf);
        Assert.Empty(Tables(game)[0]);
    }
}
