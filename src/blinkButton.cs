/*
 * While startBlink is set, pulses the Image between white and one of four colours, picking a new
 * colour every 1.5 seconds; Start also keeps the screen from sleeping.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class blinkButton : MonoBehaviour
{
    public Image image;
    public int multiplier = 5;
    public bool startBlink;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        if (startBlink)
        {
            timer += Time.deltaTime;
            if (timer > 1.5f)
            {
                GetRandomColor();

            }
            // PingPong(Time.time * 5, 1) runs from 0 to 1 and back every 0.4 seconds at the
            // default multiplier.
            image.color = Color.Lerp(Color.white, rand, Mathf.PingPong(Time.time * multiplier, 1));
        }
    }
    public Color rand;
    int k = 0;
    void GetRandomColor()
    {
        int j = 0;
        // Random.Range with ints excludes 4, giving 0 to 3. The loop repeats until the pick
        // differs from the last one, so the first pick is never 0.
        while (j  == k) { j = UnityEngine.Random.Range(0, 4); }
        k = j;
        switch (j){
            case 0:
                rand = new Color(252.0f/255.0f, 1, 96.0f/255.0f, 1);
                break;
            case 1:
                rand = Color.green;
                break;
            case 2:
                rand = Color.cyan;
                break;
            case 3:
                rand = new Color(240.0f/255.0f, 1, 96.0f/255.0f, 1);
                break;
        }
        timer = 0;
    }
}
