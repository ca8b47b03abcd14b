/*
 * Counts a minutes:seconds timer down by one second per tick and loads the "LevelFail" scene when
 * it reaches zero. Start launches Wait, which calls CountDown after one second. CountDown calls
 * Start again, so the ticks continue until time runs out, while Update redraws the text each
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour
{
    public Text TimerText;

    public float Minutes;
    public float Seconds;

    public AudioClip _30SecondRemainingSound;
    public AudioClip _1MinuteRemainingSound;
    public AudioClip _3MinuteRemainingSound;

    bool flag = true;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Wait());
    }
   
    void Update()
    {        
        // Seconds below 10 get a leading zero, so 3 minutes 5 seconds shows "3:05".
        if (Seconds < 10)
        {
            TimerText.text = Minutes + ":0" + Seconds;
        }

        if (Seconds > 9)
        {
            TimerText.text = Minutes + ":" + Seconds;
        }
    }

    public void CountDown()
    {
        // When seconds run out, one minute is borrowed. For example, 2:00 becomes 1:60 here and
        // then 1:59 after the decrement below.
        if (Seconds <= 0)
        {
            MinusMinute();
            Seconds = 60;
        }

        if (Minutes >= 0)
        {
            MinusSeconds();
        }

        // Reaching 0:00 loads the fail scene and skips calling Start, which ends the chain of
        // ticks.
        if (Minutes <= 0 && Seconds <= 0)
        {
            Application.LoadLevel("LevelFail");
            StopTimer();
        }
        else
        {
            Start();
        }
        if (Minutes == 3 && Seconds <= 30)
        {
            if (flag)
            {
                flag = false;
            }
        }
    }

    public void MinusMinute()
    {
        Minutes -= 1;
    }
    public void MinusSeconds()
    {
        Seconds -= 1;
    }

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        CountDown();
    }

    public void StopTimer()
    {
        Seconds = 0;
        Minutes = 0;
    }
}
