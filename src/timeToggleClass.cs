/*
 * Holds a text label, a toggle and a string; no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class timeToggleClass : MonoBehaviour
{
    public TextMeshProUGUI time;
    public Toggle thisToggle;
    public string times;
}
