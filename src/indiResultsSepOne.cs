using UnityEngine;
using TMPro;

/// <summary>
/// One results row: a draw time and each server's result.
/// </summary>
public class indiResultsSepOne : MonoBehaviour
{
    public TextMeshProUGUI nums;
}
