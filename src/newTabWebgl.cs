using UnityEngine;

/// <summary>
/// Saves a ticket: DownloadToFile writes its content to the file filename.
/// </summary>
public class newTabWebgl : MonoBehaviour
{
    public void DownloadToFile(string content, string tickNum, string filename)
    {
        System.IO.File.WriteAllText(filename, content);
        Debug.Log("Ticket " + tickNum + " saved to " + filename);
    }
}
