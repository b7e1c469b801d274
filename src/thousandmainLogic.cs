using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The thousand game's stake state: the stake and its texts, and the five group stake tables that
/// motorMode fills.
/// </summary>
public class thousandmainLogic : MonoBehaviour
{
    public apiMain apimain;
    public int betMoney;
    public int multiplier = 10;
    public int sceneNum;
    public TextMeshProUGUI betText;
    public TextMeshProUGUI betDoubleText;
    public GameObject motor;
    public Toggle[] groupToggle;
    /// <summary>
    /// One table a group, number key to stake.
    /// </summary>
    public Dictionary<string, int>[] betvalue = { new Dictionary<string, int>(), new Dictionary<string, int>(), new Dictionary<string, int>(), new Dictionary<string, int>(), new Dictionary<string, int>() };
}
