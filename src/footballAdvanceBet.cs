/*
 * Builds a list of 15-minute draw slots, each shown as a toggle, and lets the player pick slots
 * one by one, by count, all at once, or clear them. Picks are committed into selectedTimes, and
 * MainLogic.betText is rewritten as a multiple of MainLogic.betMoneyTarget. OnEnable must run
 * first: it fills the toggles and sets enabledObj, which numSelect and selectAll then use as their
 * upper bound.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Advance-pick panel for the football game; like cardGameAdvance but the first slot is 15 minutes
/// after dateValue5.
/// </summary>
public class footballAdvanceBet : MonoBehaviour
{
    
    /// <summary>
    /// OnEnable fills these from index 0 upward, so the shown toggles always form a prefix of the
    /// array.
    /// </summary>
    public timeToggleClass[] timeToogles;
    public GameObject mainParent;
    public mainLogicATwo3 MainLogic;
    public TMP_InputField selectNums;
    public Button allButton;
    public TextMeshProUGUI totalText;
    public TextMeshProUGUI selectedText; 
     public List<string> selectedTimes = new List<string>();
    /// <summary>
    /// Counts the toggles shown by the last OnEnable; delect, selectAll and closeAdvancePanel reset
    /// it to 0.
    /// </summary>
    int enabledObj = 0;

   
    private void OnEnable()
    {
        enabledObj = 0;
        // The extra 15 minutes starts the list at the draw after dateValue5.
        System.DateTime seconddate= MainLogic.dateValue5.AddMinutes(15);
        // A start before 10:00 jumps to 10:00 the same day, e.g. dateValue5 at 07:50 gives 08:05,
        // which becomes 10:00.
        if (seconddate.Hour < 10) seconddate = seconddate.Date.AddHours(10);
        int total = 0;
        // Every toggle is hidden, unchecked and made interactable again, so slots from an earlier
        // opening don't linger.
        for (int i = 0; i < timeToogles.Length; i++)
        {
            timeToogles[i].gameObject.SetActive(false);
            timeToogles[i].thisToggle.isOn=false;
            timeToogles[i].thisToggle.interactable = true;
            timeToogles[i].time.text = "";


        }
        for (int i = 0; i < 52; i++)
        {
            Debug.Log(seconddate.Hour);
            // Only hours 10 through 21 make a slot, so the latest slot is 21:45; e.g. 21:40 gives
            // 21:55 shown, and the next, 22:10, is not.
            if (seconddate.Hour < 22 && seconddate.Hour >9)
            {
                Debug.Log("df");
                total++;
                timeToogles[i].gameObject.SetActive(true);
                enabledObj++;

                // times holds the short-time string used as the key in selectedTimes; the label
                // uses 12-hour "hh:mm", so 13:15 reads 01:15.
                timeToogles[i].times = seconddate.ToString("t");
                timeToogles[i].time.text = seconddate.ToString("hh:mm");

                // Slots committed earlier are checked again, matched by that string.
                if (selectedTimes.Contains(timeToogles[i].times))
                {
                    timeToogles[i].thisToggle.isOn = true;
                }
                seconddate = seconddate.AddMinutes(15);
            }

          

        }

        totalText.text = "Remaining Draw : "+total.ToString();
    }

    

    public void delect()
    {
        enabledObj = 0;
    }

    public void numSelect()
    {
        int s = 0;
        int.TryParse(selectNums.text, out s);
        for (int i = 0; i < timeToogles.Length; i++)
        {

            timeToogles[i].thisToggle.isOn = false;
        }
        Debug.Log(selectNums.text);
        // Values outside 1 to enabledObj leave every toggle off.
        if (s > 0 && s <= enabledObj)
        {
            // Checks the first s toggles, which are the s earliest shown slots.
            for (int i = 0; i < int.Parse(selectNums.text); i++)
            {

                timeToogles[i].thisToggle.isOn = true;
            }
        }


        if (selectedTimes.Count > 0)
        {
            // Stake shown is betMoneyTarget times last committed pick count times 5.
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count*5).ToString();
        }
        else
        {
            MainLogic.betText.text = (MainLogic.betMoneyTarget*5).ToString();
        }
    }

    public void selectAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {
           
                timeToogles[i].thisToggle.isOn = true;
           

        }
            // Records picks only when the number box is hidden.
            if (!selectNums.gameObject.activeInHierarchy)
        {
        selectedTimes.Clear();
        // Only the first enabledObj toggles, the shown ones, are read; because enabledObj is then
        // zeroed, a second call before OnEnable records nothing.
        for (int i = 0; i <enabledObj; i++)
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
            // The stake here is betMoneyTarget times the pick count, with no factor of 5 as in
            // numSelect; with no picks it falls back to one betMoneyTarget.
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();

        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();

        }
    }

    public void clearAll()
    {
        for (int i = 0; i < timeToogles.Length; i++)
        {

            timeToogles[i].thisToggle.isOn = false;
           

        }
        selectedTimes.Clear();
        selectNums.text = "";
        // Clearing also resets the stake to a single betMoneyTarget.
        MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();
     
    }

    /// <summary>
    /// Commits checked, shown toggles and recomputes the stake before hiding the panel.
    /// </summary>
    public void closeAdvancePanel()
    {
        selectedTimes.Clear();
        for (int i = 0; i < timeToogles.Length; i++)
        {
            // Hidden toggles are skipped even if selectAll checked them.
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
            MainLogic.betText.text = (MainLogic.betMoneyTarget * selectedTimes.Count).ToString();

        }
        else
        {
            MainLogic.betText.text = MainLogic.betMoneyTarget.ToString();

        }
        mainParent.SetActive(false);
    }

    public void openAdvancePanel()
    {
        mainParent.SetActive(true);
    }

}
