using UnityEngine;

/// <summary>
/// Holds what the login screen tells the player after a failed connection elsewhere.
/// </summary>
public class loginID : MonoBehaviour
{
    public static string networkError;
}
