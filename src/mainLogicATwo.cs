using System;
using UnityEngine;
using TMPro;

/// <summary>
/// The card game's next draw time and stake.
/// </summary>
public class mainLogicATwo : MonoBehaviour
{
    public DateTime dateValue5;
    public int betMoneyTarget;
    public TextMeshProUGUI betText;

    void Awake()
    {
        dateValue5 = apiMain.nextDraw();
    }
}
