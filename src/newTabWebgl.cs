using UnityEngine;

/// <summary>
/// Exposes DownloadToFile for content, ticket number and file name; it has no body here.
/// </summary>
public class newTabWebgl : MonoBehaviour
{
    public void DownloadToFile(string content, string tickNum, string filename)
    {
    }
}
