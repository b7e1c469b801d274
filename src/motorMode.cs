/*
 * Builds bet entries for five groups held in api.TmainLogic. A generator expands the selected
 * number toggles into ordered combinations for each enabled category, while a range tool and a
 * single-entry tool add three-character keys. An entry goes into betvalue[t] for every group t
 * whose groupToggle is on, with the stake taken from money, and each stored or increased entry
 * adds money to betMoney, which betDoubleText shows. setBetMoney picks the stake from the selected
 * button's name, so it must run before the adding methods for a new stake to apply. clearMotor
 * resets toggles and bets only while motor is active, and clearNewMotor also removes the cards
 * spawned under parentIns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EventSystem = UnityEngine.EventSystems.EventSystem;

public class motorMode : MonoBehaviour
{
    /// <summary>
    /// Master toggles: allNumbers copies allOne onto every numbers toggle, and allGroups copies
    /// allTwo onto every sets toggle.
    /// </summary>
    public Toggle allOne,allTwo;
    public apiMain api;
    /// <summary>
    /// The GameObject name of each toggle that is on becomes one piece of a generated key, so these
    /// names decide the text of the keys.
    /// </summary>
    public Toggle[] numbers;
    /// <summary>
    /// Repeat filters read by generateNumbersThree: index 0 admits combinations with all pieces
    /// different, 1 those with repeated pieces, and 2 the triples with all three equal; the
    /// two-piece categories read only indices 0 and 1.
    /// </summary>
    public Toggle[] filters;
    /// <summary>
    /// Six category toggles, one per block of generateNumbersThree: 0 builds plain triples, 1
    /// triples ending in "B", 2 to 4 pairs with "*" after, before or between the pieces, and 5
    /// plain pairs.
    /// </summary>
    public Toggle[] sets;
    /// <summary>
    /// texts[c] lists the keys generated for sets[c], each followed by a comma, so a non-empty list
    /// ends with one.
    /// </summary>
    public TextMeshProUGUI [] texts;
    /// <summary>
    /// Stake highlight images; OnEnable and setBetMoney each hide all of them and then show exactly
    /// one.
    /// </summary>
    public GameObject[] ims;
    /// <summary>
    /// Per-category summary written as count x stake = product, e.g. "6x2=12"; it uses the number
    /// of combinations, not betMoney, so the two differ when several groups are on or keys repeat.
    /// </summary>
    public TextMeshProUGUI [] textsTotal;
    public  Button MotorButton;
    /// <summary>
    /// prefNew is the card spawned under parentIns for each range or single entry per active group;
    /// its first child must carry the TextMeshProUGUI label.
    /// </summary>
    public GameObject prefNew,rangePanel;
    public Transform parentIns;
    /// <summary>
    /// fromRange and toRange bound setRange and NewNum feeds indiAdd; each is cleared only after an
    /// accepted add.
    /// </summary>
    public TMP_InputField fromRange,toRange,NewNum,qtyRange;
    /// <summary>
    /// Option 0 stores plain keys, any other option appends "B" to the key, and the option label is
    /// printed on each card.
    /// </summary>
    public TMP_Dropdown selectGroup;
    /// <summary>
    /// Card labels indexed by group, so an entry is needed for each of the five group indices that
    /// can be on.
    /// </summary>
    public string[] groupNames;
    /// <summary>
    /// Names of the number toggles that were on at the last generateNumbersThree call, in toggle
    /// order, rebuilt from scratch on each call.
    /// </summary>
    public List<string> numNames=new List<string>();
    /// <summary>
    /// Stake added per entry and per group; back to 1 on enable and replaced by setBetMoney.
    /// </summary>
    public int money=1;
    /// <summary>
    /// Each activation resets the stake to 1 and shows the first highlight, so ims must hold at
    /// least one element.
    /// </summary>
    void OnEnable()
    {
        money=1;
        for (int i = 0; i < ims.Length; i++)
        {
            ims[i].SetActive(false);
        }
        ims[0].SetActive(true);
    }
    /// <summary>
    /// clearMotor runs before motor is deactivated because it does nothing once motor is inactive
    /// in the hierarchy; multiplier is then set to 10.
    /// </summary>
    public void normalMode()
    {
        MotorButton.interactable= true;
        clearMotor();
        api.TmainLogic.multiplier=10;
        api.TmainLogic.motor.SetActive(false);
    }
    /// <summary>
    /// Setting isOn fires each toggle's onValueChanged just as a click would.
    /// </summary>
    public void allNumbers()
    {
        for (int i = 0; i < numbers.Length; i++)
        {
            numbers[i].isOn=allOne.isOn;
        }
    }
    public void allGroups()
    {
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn=allTwo.isOn;
        }
    }
    /// <summary>
    /// Rebuilds all generated bets from the current toggles: betMoney and all five betvalue
    /// dictionaries are emptied first, discarding anything setRange or indiAdd added, then each
    /// enabled category adds its keys.
    /// </summary>
    public void generateNumbersThree()
    {
        int total=0;
        api.TmainLogic.betMoney=0;
        string pot;
        // betvalue and groupToggle are both indexed 0 to 4 throughout, so each needs at least five
        // entries.
        for (int h = 0; h < 5; h++)
        {
            api.TmainLogic.betvalue[h].Clear();
        }
        for (int i = 0; i < texts.Length; i++)
        {
            textsTotal[i].text="";
            texts[i].text="";
        }
        
        pot="";
        numNames.Clear();
        // Duplicate toggle names stay in the list, so their combinations come out more than once;
        // the ContainsKey check below stores and charges such a key once, but total and the text
        // count every occurrence.
        for (int i = 0; i < numbers.Length; i++)
        {
            if(numbers[i].isOn==true)
            {
                numNames.Add(numbers[i].name);
            }
        }
        //td
        if (sets[0].isOn)
        {
           
            // Ordered triples with repetition give n*n*n candidates for n names; with "1","2" and
            // only filters[1] on, the result is 112, 121, 122, 211, 212, 221, six keys.
            for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                    for (int k=0;k<numNames.Count;k++)
                    {
                        // The three tests split the triples into all equal, exactly two equal and
                        // all different, so at most one branch matches and the else-if order does
                        // not change the result.
                        if(filters[2].isOn && (numNames[i]==numNames[j] && numNames[j]==numNames[k]))
                        {
                            
                            pot = numNames[i]+numNames[j]+numNames[k];
                            // The key goes into every group whose toggle is on; with two groups
                            // on, a new key adds 2*money to betMoney but only 1 to total.
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    // A key already stored, through a duplicate name or another
                                    // category producing the same text, is neither re-added nor
                                    // charged again; Dictionary.Add would throw on a duplicate
                                    // key.
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                            } 
                            // The key is listed and counted even when no group is on or the key
                            // was already stored.
                            texts[0].text= texts[0].text + pot+","; 
                            
                            total++;

                        }
                        
                        else if(filters[1].isOn&&((numNames[i]==numNames[j]&& numNames[j]!=numNames[k]) ||(numNames[j]==numNames[k]&& numNames[i]!=numNames[k]) || (numNames[i]==numNames[k]&& numNames[i]!=numNames[j])))
                        {
                            
                            pot = numNames[i]+numNames[j]+numNames[k];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                            } 
                            texts[0].text= texts[0].text + pot+","; 
                            total++;
                            
                        }
                        
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j] && numNames[i]!=numNames[k] && numNames[j]!=numNames[k]))
                        {
                            pot = numNames[i]+numNames[j]+numNames[k];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[0].text= texts[0].text + pot+","; 
                            total++;
                        }

                    }

                }
                
            }
            Debug.Log(api.TmainLogic.betMoney);
            // Written only when the category is on; a category that is off keeps the empty text
            // set at the start.
            textsTotal[0].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        // total restarts for each category, so each summary counts only that category's keys.
        total=0;
        //bw
        if (sets[1].isOn)
        {
           for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                    for (int k=0;k<numNames.Count;k++)
                    {
                        // Same rules as the block above, with "B" appended so these keys stay
                        // distinct from the plain triples.
                        if(filters[2].isOn &&  (numNames[i]==numNames[j] && numNames[j]==numNames[k]))
                        {
                            pot = numNames[i]+numNames[j]+numNames[k]+"B";
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[1].text= texts[1].text + pot+","; 
                            total++;
                            
                        }
                        
                        else if(filters[1].isOn&&((numNames[i]==numNames[j] && numNames[j]!=numNames[k]) ||(numNames[j]==numNames[k] && numNames[i]!=numNames[k]) || (numNames[i]==numNames[k] && numNames[i]!=numNames[j])))
                        {
                            pot = numNames[i]+numNames[j]+numNames[k]+"B";
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[1].text= texts[1].text + pot+","; 
                            total++;
                            
                        }
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j] && numNames[i]!=numNames[k] && numNames[j]!=numNames[k]))
                        {
                            pot = numNames[i]+numNames[j]+numNames[k]+"B";
                        for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                    
                                
                            } 
                            texts[1].text= texts[1].text + pot+","; 
                            total++;
                        
                        
                            
                        }
                    }
                }
            } 
            Debug.Log(api.TmainLogic.betMoney);
            textsTotal[1].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        total=0;
        //2st
        if (sets[2].isOn)
        {
            // Ordered pairs with repetition give n*n candidates; filters[2] is not read here, so
            // "1","2" with only filters[0] on yields "12*" and "21*".
            for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                        
                        if(filters[1].isOn &&  (numNames[i]==numNames[j]))
                        {
                            pot = numNames[i]+numNames[j]+"*";
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[2].text= texts[2].text + pot+","; 
                            
                            total++;
                        }
                        
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j]))
                        {
                            pot = numNames[i]+numNames[j]+"*";
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }

                                
                            } 
                            texts[2].text= texts[2].text + pot+","; 
                            total++;
                        } 
                    }
            }
            textsTotal[2].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        total=0;
        //2B
        if (sets[3].isOn)
        {
            // Same pairs as the previous block with the marker in front, e.g. "*12".
            for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                        
                        if(filters[1].isOn &&  (numNames[i]==numNames[j]))
                        {
                            
                            pot = "*"+numNames[i]+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[3].text= texts[3].text + pot+","; 
                            
                            total++;
                        }
                        
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j]))
                        {
                            pot = "*"+numNames[i]+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[3].text= texts[3].text + pot+","; 
                            total++;
                            
                        }
                    }
                
            }
            textsTotal[3].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        total=0;
        //twin
        if (sets[4].isOn)
        {
            // Same pairs with the marker between the pieces, e.g. "1*2".
            for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                        
                        if(filters[1].isOn &&  (numNames[i]==numNames[j]))
                        {
                           
                            pot = numNames[i]+"*"+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                           
                            texts[4].text= texts[4].text + pot+","; 
                            
                            total++;
                        }
                        
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j]))
                        {
                            pot = numNames[i]+"*"+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[4].text= texts[4].text + pot+","; 
                            total++;
                            
                        }
                    }
            }
            textsTotal[4].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        total=0;
        //jg
        if (sets[5].isOn)
        {
            // Same pairs with no marker, e.g. "12".
            for (int i=0;i<numNames.Count;i++)
            {
                for (int j=0;j<numNames.Count;j++)
                {
                        
                        if(filters[1].isOn &&  (numNames[i]==numNames[j]))
                        {
                            pot = numNames[i]+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[5].text= texts[5].text + pot+",";
                            total++;
                            
                        }
                        
                        else if (filters[0].isOn&&(numNames[i]!=numNames[j]))
                        {
                            pot = numNames[i]+numNames[j];
                            for (int t=0;t<5;t++)
                            {
                                if(api.TmainLogic.groupToggle[t].isOn==true)
                                {
                                    if(!(api.TmainLogic.betvalue[t].ContainsKey(pot)))
                                    {
                                        api.TmainLogic.betvalue[t].Add(pot,money);
                                        api.TmainLogic.betMoney+=money;
                                    }
                                }
                                
                            } 
                            texts[5].text= texts[5].text + pot+",";
                            total++;
                            
                        }
                    }
            }
            textsTotal[5].text=total.ToString() + 'x' + money.ToString() + "=" + (total*money).ToString();
        }
        // Shows the combined stake of all categories and groups once every block has run.
        api.TmainLogic.betDoubleText.text= api.TmainLogic.betMoney.ToString();
    }

    /// <summary>
    /// Takes the stake from the name of the object the EventSystem has selected, expected to be the
    /// stake button: the first character indexes ims and the rest is the amount.
    /// </summary>
    public void setBetMoney()
    {
        Debug.Log(EventSystem.current.currentSelectedGameObject.name); 
        // Only one character is read, so the index is a single digit; the name "310" gives ind 3
        // and money 10, while a non-digit character or a one-character name makes int.Parse throw
        // before anything changes.
        int ind = int.Parse( EventSystem.current.currentSelectedGameObject.name[0].ToString());
        money= int.Parse( EventSystem.current.currentSelectedGameObject.name.Substring(1));

        for (int i = 0; i < ims.Length; i++)
        {
            ims[i].SetActive(false);
        }
        // ind must be below ims.Length.
        ims[ind].SetActive(true);
    }

    /// <summary>
    /// The whole body is skipped while motor is inactive in the hierarchy, so callers run this
    /// before hiding motor; the cards under parentIns are left for clearNewMotor.
    /// </summary>
    public void clearMotor()
    {
        if(api.TmainLogic.motor.activeInHierarchy==true)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].text="";
                textsTotal[i].text="";
            }
            for (int i = 0; i < numbers.Length; i++)
            {
                numbers[i].isOn=false;
            }
            for (int i = 0; i < sets.Length; i++)
            {
                sets[i].isOn=false;
            }
            for (int i = 0; i < filters.Length; i++)
            {
                filters[i].isOn=false;
            }
            allOne.isOn=false;
            allTwo.isOn=false;
            // money is kept; only the accumulated bets are reset.
            api.TmainLogic.betMoney=0;
            api.TmainLogic.betDoubleText.text= api.TmainLogic.betMoney.ToString();
            for (int h = 0; h < 5; h++)
            {
                api.TmainLogic.betvalue[h].Clear();
            }
        }
    }

    /// <summary>
    /// Adds every number from fromRange to toRange inclusive: both fields must hold exactly three
    /// characters and from must be below to, otherwise nothing happens; int.Parse throws on text
    /// that is not an integer.
    /// </summary>
    public void setRange()
    {
        if(fromRange.text.Length==3 && toRange.text.Length==3)
        {
            
            int from = int.Parse(fromRange.text);
            int to= int.Parse(toRange.text);
            if(from<to)
            {
                string num="";
                // Example: 098 to 101 with one group on and money 2 adds "098", "099", "100" and
                // "101", raises betMoney by 8 and spawns four cards.
                for (int h = from; h <= to; h++)
                {
                    if(selectGroup.value==0)
                    {
                        // Left-pads to three digits because parsing dropped the leading zeros: 7
                        // becomes "007", 42 becomes "042".
                        num=h.ToString();
                        if(num.Length==1)
                        {
                            num = "00" + num;
                        }
                        else if(num.Length==2)
                        {
                            num = "0" + num;
                        }
                        // Unlike generateNumbersThree, a number already stored is not skipped: its
                        // stake and betMoney both grow by money.
                        for (int i = 0; i < 5; i++)
                        {
                            if(api.TmainLogic.groupToggle[i].isOn==true)
                            {
                                if(api.TmainLogic.betvalue[i].ContainsKey(num))
                                {
                                    api.TmainLogic.betvalue[i][num]+= money;
                                    api.TmainLogic.betMoney+= money; 
                                }
                                else
                                {
                                    api.TmainLogic.betvalue[i].Add(num,money);
                                    api.TmainLogic.betMoney+=money; 
                                }
                                // One card per number and active group, labelled on separate lines
                                // with the number, the dropdown text, the stake and groupNames[i].
                                GameObject ind = Instantiate(prefNew,parentIns);
                                TextMeshProUGUI betNumbers = ind.transform.GetChild(0).GetComponent<TextMeshProUGUI>();  
                                Debug.Log(num);
                                betNumbers.text= num + "\n"+ selectGroup.options[selectGroup.value].text + "\n"  + money.ToString()+ "\n"   + groupNames[i];
                            }
                        }
                        
                    }
                    else
                    {
                        // Same as option 0 except that the stored key ends in "B"; the card still
                        // shows the number without it.
                        num=h.ToString();
                        if(num.Length==1)
                        {
                            num = "00" + num;
                        }
                        else if(num.Length==2)
                        {
                            num = "0" + num;
                        }
                        for (int i = 0; i < 5; i++)
                        {
                            if(api.TmainLogic.groupToggle[i].isOn==true)
                            {
                                if(api.TmainLogic.betvalue[i].ContainsKey(num + "B"))
                                {
                                    api.TmainLogic.betvalue[i][num + "B"]+= money;
                                    api.TmainLogic.betMoney+= money;
                                }
                                else
                                {
                                    api.TmainLogic.betvalue[i].Add(num + "B",money);
                                    api.TmainLogic.betMoney+=money; 
                                }
                                GameObject ind = Instantiate(prefNew,parentIns);
                                TextMeshProUGUI betNumbers = ind.transform.GetChild(0).GetComponent<TextMeshProUGUI>();  
                                Debug.Log(num);
                                betNumbers.text= num + "\n"+ selectGroup.options[selectGroup.value].text + "\n"  + money.ToString()+ "\n"  + groupNames[i];
                                
                            }
                        }
                
                    
                    }
                    // The shown total is refreshed after each number of the range.
                    api.TmainLogic.betDoubleText.text= api.TmainLogic.betMoney.ToString();
                       
                }
                // Reached only for an accepted range, so a rejected one stays in the fields as
                // typed.
                fromRange.text=null;
                toRange.text=null;
            }
        }
    }
     /// <summary>
     /// Adds the typed text as one bet for each active group; it is used as the key exactly as
     /// typed, without parsing or padding.
     /// </summary>
     public void indiAdd()
    {
        if(NewNum.text.Length==3)
        {
            for (int i = 0; i < 5; i++)
            {
                if(api.TmainLogic.groupToggle[i].isOn==true)
                {
                    if(selectGroup.value==0)
                    {
                        // Existing keys accumulate: two calls with money 5 leave a stake of 10 and
                        // add 10 to betMoney for each group.
                        if(api.TmainLogic.betvalue[i].ContainsKey(NewNum.text))
                        {
                            api.TmainLogic.betvalue[i][NewNum.text]+= money;
                            api.TmainLogic.betMoney+= money; 
                        }
                        else
                        {
                            api.TmainLogic.betMoney+=money; 
                            api.TmainLogic.betvalue[i].Add(NewNum.text,money);
                        }
                    }
                    else
                    {
                       if(api.TmainLogic.betvalue[i].ContainsKey(NewNum.text + "B"))
                        {
                            api.TmainLogic.betvalue[i][NewNum.text + "B"]+= money;
                            api.TmainLogic.betMoney+= money;
                        }
                        else
                        {
                            api.TmainLogic.betvalue[i].Add(NewNum.text + "B",money);
                            api.TmainLogic.betMoney+=money; 
                        } 

                    }
                    // A card is spawned for each active group, as in setRange.
                    GameObject ind = Instantiate(prefNew,parentIns);
                    TextMeshProUGUI betNumbers = ind.transform.GetChild(0).GetComponent<TextMeshProUGUI>();  
                    betNumbers.text= NewNum.text + "\n"+ selectGroup.options[selectGroup.value].text + "\n"  + money.ToString()+ "\n" + groupNames[i];
                    

                }
            }
            api.TmainLogic.betDoubleText.text= api.TmainLogic.betMoney.ToString();
            // Cleared only when the text had three characters; any other length leaves it for
            // editing.
            NewNum.text= null;
        }
    }
    /// <summary>
    /// clearMotor resets the generator only while motor is active; the range panel is shown
    /// afterwards either way.
    /// </summary>
    public void NewMotoOpen()
    {
        clearMotor();
        rangePanel.SetActive(true);
    }
    /// <summary>
    /// Removes everything setRange and indiAdd added: all five dictionaries, betMoney, the spawned
    /// cards and the three inputs; unlike clearMotor it does not depend on motor and leaves the
    /// toggles alone.
    /// </summary>
    public void clearNewMotor()
    {
        for (int h = 0; h < 5; h++)
        {
            api.TmainLogic.betvalue[h].Clear();
        }
        api.TmainLogic.betMoney=0;
        api.TmainLogic.betDoubleText.text= api.TmainLogic.betMoney.ToString();
        // Destroy takes effect at the end of the frame, so the children stay in place while this
        // loop walks them.
        foreach (Transform child in parentIns.transform) {
            Destroy(child.gameObject);
        }
        NewNum.text=null;
        toRange.text=null;
        fromRange.text=null;
    }
    
}
