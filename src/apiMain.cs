using System;
using UnityEngine;

/// <summary>
/// Holds the next draw time for the thousand game and the shapes of the results servers' answers.
/// </summary>
public class apiMain : MonoBehaviour
{
    public DateTime datevalue1;
    public advanceBet advancebet;
    public thousandmainLogic TmainLogic;

    void Awake()
    {
        datevalue1 = nextDraw();
    }

    /// <summary>
    /// The clock rounded up to the next quarter hour; draws are a quarter hour apart.
    /// </summary>
    public static DateTime nextDraw()
    {
        long quarter = TimeSpan.FromMinutes(15).Ticks;
        return new DateTime((DateTime.Now.Ticks + quarter - 1) / quarter * quarter);
    }

    [Serializable]
    public class resultsApi
    {
        public results[] api_result;
    }

    [Serializable]
    public class results
    {
        public string drawtime;
        public string result;
    }
}
