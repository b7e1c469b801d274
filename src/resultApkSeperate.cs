/*
 * Shows draw results for a chosen date, one row per draw time, with one result column from each of
 * five servers in urls. resultsOpen sets the month, day and year dropdowns to today and loads;
 * viewDateResults reloads for the dropdowns' current date. Both request the servers one at a time
 * and wait for otherResultsFunc to set serverLoaded, because only server 0 creates the rows that
 * later servers append to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using System.Linq;
using UnityEngine.SceneManagement;


public class resultApkSeperate : MonoBehaviour
{

    public TextMeshProUGUI label;
    public TextMeshProUGUI dateClear;
    public TMP_Dropdown month;
    public TMP_Dropdown day;
    public TMP_Dropdown year;
    public TMP_Dropdown timeSelect;
    public Transform indiParent;
    public List<indiResultsSepOne> resultsGroup = new List<indiResultsSepOne>();
    bool serverLoaded = false;
    public GameObject indiObj;
    public List<int> dayContain = new List<int>();
    public string[] urls;
    public string baseUrl;
    // Start is called before the first frame update
    void Start()
    {
        resultsOpenFunc();
    }

   
    public void resultsOpenFunc()
    {
        StartCoroutine(resultsOpen());
    }

    IEnumerator resultsOpen()
    {
      
        foreach (Transform n in indiParent)
        {
            Destroy(n.gameObject);

        }
        resultsGroup.Clear();
        month.value = System.DateTime.Now.Month - 1;
        // The year index is the two-digit year minus 22: in 2025, "25" gives index 3.
        year.value = int.Parse(System.DateTime.Now.Year.ToString().Substring(2))-22;

        // Months whose index is in dayContain get days 01 to 31, and all others get 01 to 30.
        if (dayContain.Contains(month.value))
        {
            Debug.Log(month.value);
            day.ClearOptions();
            for (int i = 1; i < 32; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }
            }
        }
        else
        {
            Debug.Log(month.value);
            day.options.Clear();
            for (int i = 1; i < 31; i++)
            {
                if (i < 10)
                {
                    day.options.Add(new TMP_Dropdown.OptionData("0" + i.ToString()));
                }
                else
                {
                    day.options.Add(new TMP_Dropdown.OptionData(i.ToString()));
                }

            }
        }
        // Index Day - 1 picks that day's option, since the options run from 01 upward.
        day.value = System.DateTime.Now.Day - 1;
        if (day.value == 0)
        {
            label.text = "1";
        }
      


        // urls must hold at least five entries.
        for (int i = 0; i < 5; i++)
        {
            StartCoroutine(otherResultsFunc(i));
            // serverLoaded is set only on success; after a network error the scene reloads and this
            // loop never resumes.
            while (!serverLoaded)
            {
                yield return null;
            }
            serverLoaded = false;
        }
    }


    public void viewDateResults()
    {
        // A load still under way would share serverLoaded and resultsGroup with this one.
        StopAllCoroutines();
        serverLoaded = false;
        StartCoroutine(ViewResults());
    }

    IEnumerator ViewResults()
    {   
        foreach (Transform n in indiParent)
        {
            Destroy(n.gameObject);

        }
        resultsGroup.Clear();
        for (int i = 0; i < 5; i++)
        {
            StartCoroutine(otherResultsFunc(i));
            while (!serverLoaded)
            {
                yield return null;
            }
            serverLoaded = false;
        }
    }

    IEnumerator otherResultsFunc(int j)
    {
        string media =urls[j];
        using UnityWebRequest request = UnityWebRequest.Get(media + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        Debug.Log(media + "Fun_GET_sp_searchresult_datewise?DRAWDATE1=20" + year.options[year.value].text + "-" + month.options[month.value].text + "-" + day.options[day.value].text);
        yield return request.SendWebRequest();

        if (request.error != null)
        {
            loginID.networkError = "Slow Connection Detected";
            Debug.Log("Error" + request.error);
            // A failed request records a message in loginID.networkError and loads scene 0.
            SceneManager.LoadScene(0);
        }
        else
        {


            // The reply is a bare JSON array, which JsonUtility cannot parse at top level, so it
            // is wrapped as the api_result field of an object.
            string datas = "{\"api_result\":" + request.downloadHandler.text + "}";
            Debug.Log(datas);
            apiMain.resultsApi results = JsonUtility.FromJson<apiMain.resultsApi>(datas);
            dateClear.text = ("20" +year.options[year.value].text)+ " - " + month.options[month.value].text + " - " + day.options[day.value].text;
            indiResultsSepOne indiObject=null;
            // Only the first server creates rows; later servers fill them in the same draw-time
            // order, as far as their entries go.
            if (j == 0)
            {
                for (int i = 0; i < results.api_result.Length; i++)
                {
                    indiObject = Instantiate(indiObj, indiParent).GetComponent<indiResultsSepOne>();
                    resultsGroup.Add(indiObject);
                    // Each row starts as the draw time followed by server 0's result with its
                    // first three characters dropped; later servers append their trimmed results
                    // to the same row.
                    indiObject.nums.text = "    " + results.api_result[i].drawtime + "    " + results.api_result[i].result.Substring(3);

                }
            }
            else
            {
                Debug.Log(resultsGroup.Count.ToString() + "   " + results.api_result.Length.ToString());
                // Rows beyond this server's entries keep fewer columns, and extra entries are
                // ignored.
                for (int i = 0; i < resultsGroup.Count && i < results.api_result.Length; i++)
                {
                    resultsGroup[i].nums.text += "    " + results.api_result[i].result.Substring(3);
                }
            }

            serverLoaded = true;
        }

    }
    /// <summary>
    /// Application.Quit has no effect in the Editor.
    /// </summary>
    public void exit()
    {
        Application.Quit();
    }



}
