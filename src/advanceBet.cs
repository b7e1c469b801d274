/*
 * Builds a column of upcoming draw-time toggles for an advance bet, keeps the chosen times in
 * selectedTimes, and writes the resulting stake into MainLogic's bet texts. OnEnable lays out
 * 15-minute slots from MainLogic.apimain.datevalue1, and onOutSelect lays out 5-minute slots from
 * the same start. Both re-check any toggle whose time string is already in selectedTimes, so a
 * selection survives a rebuild. numSelect, selectAll, clearAll and closeAdvancePanel change the
 * toggles and then recompute the stake from the selection. enabledObj, the count of shown slots,
 * is set by the two builders and bounds numSelect and selectAll, so a builder has to run first.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class advanceBet : MonoBehaviour
{
    
    /// <summary>
    /// Shown slots always form a contiguous run from index 0, because a builder stops advancing
    /// once the time leaves the window; numSelect and selectAll rely on that order.
    /// </summary>
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public thousandmainLogic MainLogic;
    public TMP_InputField selectNums;
    public TMP_InputField outSelectNums;
    public Button allButton;
    public TextMeshProUGUI totalText;
    public TextMeshProUGUI selectedText;
    /// <summary>
    /// Each entry is a slot's times string in the current culture's short-time "t" format, the same
    /// string the builders compare against when re-checking toggles.
    /// </summary>
    public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Number of slots the last builder showed. delect, selectAll (hidden-input case) and
    /// closeAdvancePanel reset it to 0, after which numSelect accepts no positive count.
    /// </summary>
    int enabledObj = 0;


    private void OnEnable()
    {
        enabledObj = 0;
        System.DateTime seconddate= MainLogic.apimain.datevalue1;
        int total = 0;
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn=false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";


        }
        // seconddate only advances inside the 9:00 to 21:59 window, so before 9:00 it starts at
        // 9:00 and once it passes 21:59 no more toggles are shown.
        if (seconddate.Hour < 9) seconddate = seconddate.Date.AddHours(9);
        for (int i = 0; i < timeToogles.Length; i++)
        {
            Debug.Log(seconddate.Hour);
            // Once seconddate reaches 22:00 it stops advancing, so every later iteration fails
            // this test. A start of 21:20 shows 21:20, 21:35 and 21:50, and total ends at 3.
            if (seconddate.Hour < 22 && seconddate.Hour > 8)
            {
                Debug.Log("df");
                total++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;

                // times keeps the short-time string used as the selection key, while the label
                // uses a 12-hour hh:mm form, so 13:45 shows as 01:45.
                timeToogles[i].times = seconddate.ToString("t");
                timeToogles[i].time.text = seconddate.ToString("hh:mm");

                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                seconddate = seconddate.AddMinutes(15);
            }

          

        }

        totalText.text = "Remaining Draw : "+total.ToString();
    }

    public void onOutSelect()
    {
        enabledObj = 0;
        System.DateTime seconddate = MainLogic.apimain.datevalue1;
        if (seconddate.Hour < 9) seconddate = seconddate.Date.AddHours(9);
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn = false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";


        }
    
            // Runs a fixed 52 iterations rather than timeToogles.Length, so at least 52 toggles
            // are needed. With 5-minute steps from 9:00 this covers 9:00 to 13:15.
            for (int i = 0; i < 52; i++)
        {
            Debug.Log(seconddate.Hour);
            if (seconddate.Hour < 22 && seconddate.Hour > 8)
            {
                enabledObj++;
                timeToogles[i].gameObject.SetActive(true);
                timeToogles[i].times = seconddate.ToString("t");
                timeToogles[i].time.text = seconddate.ToString("hh:mm");

                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                seconddate = seconddate.AddMinutes(5);
            }



        }
        // The stake is betMoney per selected time. With betMoney 10, three times chosen and
        // multiplier 2, betText shows 30 and betDoubleText 60; with nothing chosen, a single
        // draw's stake is shown.
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }

        if(MainLogic.sceneNum == 2)
        selectedText.text = selectedTimes.Count.ToString();
        totalText.text = "Remaining Draw : "+enabledObj.ToString();
        allButton.interactable = true;
    }
    /// <summary>
    /// Zeroing enabledObj makes numSelect reject every positive count until OnEnable or onOutSelect
    /// lays out the slots again.
    /// </summary>
    public void delect()
    {
        enabledObj = 0;
    }

    public void numSelect()
    {
        int s = 0;
        // When selectNums is hidden, the count comes from outSelectNums, and only in scene 2.
        // Otherwise s stays 0, every toggle ends unchecked and selectedTimes is emptied.
        if (!selectNums.gameObject.activeInHierarchy)
        {
            if(MainLogic.sceneNum == 2)
            int.TryParse(outSelectNums.text, out s);
        }
        else
        {
            int.TryParse(selectNums.text, out s);
        }
        
        for (int i = 0; i < timeToogles.Length; i++)
        {

            timeToogles[i].thisToggle.isOn = false;
        }
        Debug.Log(selectNums.text);
        if (!selectNums.gameObject.activeInHierarchy)
        {
            // A count from 1 to enabledObj checks the first s slots; outside that range all stay
            // unchecked. A positive s means TryParse already succeeded on the same text, so the
            // int.Parse in the loop bound returns s.
            if (s > 0 && s <= enabledObj)
            {
                for (int i = 0; i < int.Parse(outSelectNums.text); i++)
                {

                    timeToogles[i].thisToggle.isOn = true;
                }
            }

            // Only this branch rebuilds selectedTimes from the checked toggles. In the selectNums
            // branch the list keeps its previous entries, the stake below uses that count, and
            // closeAdvancePanel gathers the checked times when it runs.
            selectedTimes.Clear();
            for (int i = 0; i < timeToogles.Length; i++)
            {

                if (timeToogles[i].thisToggle.isOn)
                {
                    selectedTimes.Add(timeToogles[i].times);
                }
            }
        }
        else
        {
            if (s > 0 && s <= enabledObj)
            {
                for (int i = 0; i < int.Parse(selectNums.text); i++)
                {

                    timeToogles[i].thisToggle.isOn = true;
                }
            }
        }

        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
    }

    public void selectAll()
    {
        // Checks every toggle, hidden ones included; the list below takes only the first
        // enabledObj toggles, which are the shown slots.
        for (int i = 0; i < timeToogles.Length; i++)
        {
           
                timeToogles[i].thisToggle.isOn = true;
           

        }
        // With selectNums visible, selectedTimes is left unchanged here and closeAdvancePanel
        // gathers the checked times; enabledObj is zeroed only in the hidden-input case.
        if (!selectNums.gameObject.activeInHierarchy)
        {
            selectedTimes.Clear();
            for (int i = 0; i < enabledObj; i++)
            {
                if (timeToogles[i].thisToggle.interactable)
                {
                    if (timeToogles[i].thisToggle.isOn)
                    {
                        selectedTimes.Add(timeToogles[i].times);
                    }
                }
            }
            enabledObj = 0;
        }
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
        if (MainLogic.sceneNum == 2)
            selectedText.text = selectedTimes.Count.ToString();
    }

    public void clearAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {

            timeToogles[i].thisToggle.isOn = false;
           

        }
        selectedTimes.Clear();
        selectNums.text = "";
        MainLogic.betText.text = MainLogic.betMoney.ToString();
        MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        if (MainLogic.sceneNum == 2)
        {
            outSelectNums.text = "";
            selectedText.text = selectedTimes.Count.ToString();
        }

    }

    public void closeAdvancePanel()
    {
        selectedTimes.Clear();
        // The list is rebuilt from toggles that are shown, interactable and checked, and this runs
        // before mainParent is switched off. If the toggles sit under mainParent,
        // activeInHierarchy would read false for all of them afterwards.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            if (timeToogles[i].gameObject.activeInHierarchy)
            {
                if (timeToogles[i].thisToggle.interactable)
                {
                    if (timeToogles[i].thisToggle.isOn)
                    {
                        selectedTimes.Add(timeToogles[i].times);
                    }
                }
            }
        }
        enabledObj = 0;
        if (selectedTimes.Count > 0)
        {
            MainLogic.betText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count).ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.apimain.advancebet.selectedTimes.Count * MainLogic.multiplier).ToString();
        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoney.ToString();
            MainLogic.betDoubleText.text = (MainLogic.betMoney * MainLogic.multiplier).ToString();
        }
        if (MainLogic.sceneNum == 2)
            selectedText.text = selectedTimes.Count.ToString();
        mainParent.SetActive(false);
    }

    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }

}
