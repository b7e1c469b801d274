/*
 * Fetches a JSON record from linkAddress at startup. When the record names an image, it stores the
 * sentence in line, sets link and downloads that image into spriteIm. link turns true before the
 * download finishes, so spriteIm may still hold its earlier value while link is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;

using TMPro;
public class loginImageCall : MonoBehaviour
{
    public Sprite spriteIm;
    public string line;
    public bool link =false;
    // Where the promo link is fetched from; a scene points it at its own server.
    public string linkAddress = "https://images.example/getImageLink";
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(getLinkFunc());
    }

    IEnumerator getLinkFunc()
    {
             using UnityWebRequest www = UnityWebRequest.Get(linkAddress);
        // A request taking more than 4 seconds is aborted and reports an error, so nothing gets
        // set.
        www.timeout = 4;
         yield return www.SendWebRequest();
         
         Debug.Log(www.downloadHandler.text);
        if(www.error == null)
        {
            imageGet img = JsonUtility.FromJson<imageGet>(www.downloadHandler.text);
            if(img.imageLink != null && img.imageLink != "")
            {
                link = true;
                line = img.sentence;
                StartCoroutine(getImage(img.imageLink));
            }
        }
    }

    IEnumerator getImage(string media)
    {
        Debug.Log("sfndjkb");
            using UnityWebRequest request = UnityWebRequestTexture.GetTexture(media);
            yield return request.SendWebRequest();

            if (request.error != null)
            {
                Debug.Log(request.error);
            }
            else
            {
            Texture2D t = DownloadHandlerTexture.GetContent(request);
            // The sprite covers the whole texture, with a centred pivot at 100 pixels per unit.
            spriteIm =Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f), 100.0f);
        }
    }

    static public bool oneTimeOnly =false;


    /// <summary>
    /// JsonUtility fills these fields by matching JSON key names exactly.
    /// </summary>
    [Serializable]
    public class imageGet
    {
        public string imageLink;
        public string sentence;
    }
}
