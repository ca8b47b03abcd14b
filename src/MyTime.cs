/*
 * Counts down levelTime as minutes and seconds, one step per second from a coroutine, and shows it
 * as "mm:ss". At zero it shows timeUpDlg, pauses the game with Time.timeScale 0 and sets
 * MyCover.coverInitialized to false. Along the way it plays cues at 3:00, 1:00 and 0:30, and from
 * 1:00 it flashes the text. Example: levelTime 125 starts the clock at 2:05.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyTime : MonoBehaviour
{
    [Tooltip("Time for a specfic level in seconds.")]
    public float levelTime;
    public GameObject timeUpDlg;
    private float minutes;
    private float seconds;
    private bool enableTimer = true;
    public AudioClip _30SecondsSound;
    public AudioClip _1MinuteSound;
    public AudioClip _3MinuteSound;
    public AudioClip _timeOverSound;
    private AudioSource _audioSource;
    public Image timeDisplayBar;
    public Text timeDisplayText;

    void Start()
    {
        _audioSource = Camera.main.GetComponent<AudioSource>();
        minutes = Mathf.Floor(levelTime / 60);
        seconds = levelTime % 60;
        StartCoroutine(TimeCountDown());
    }



    IEnumerator TimeCountDown()
    {
        while (enableTimer)
        {
            // WaitForSeconds uses scaled time, so the countdown halts while the game is paused.
            yield return new WaitForSeconds(1f);
            UpdateTime();
        }
    }


    void UpdateTime()
    {
        //if seconds are not equal to zero we reduce seconds on timer.
        if (seconds != 0)
        {
            MinusSecond();
        }

        //if seconds are equal to zero we reduce minutes on timer using minus minutes method.
        else if (minutes != 0 && seconds == 0)
        {
            // Rollover: 1:00 becomes 0:59 on the next tick.
            seconds = 59;
            MinusMinute();
        }
        //if minutes are equal to zero and seconds are equal to zero the time is up.
        else
        {
            // Reached only on the tick after the display shows 00:00, so the dialog appears one
            // second after the time-over sound.
            print("Time Is Zero");
            enableTimer = false;
            timeUpDlg.SetActive(true);
            Time.timeScale = 0;
            MyCover.coverInitialized = false;
        }
        UpdateTimerUI();
        CheckForSounds();
    }

    void MinusMinute()
    {
        //reducing minutes by 1
        if (minutes != 0)
        {
            minutes--;
        }
    }

    void MinusSecond()
    {
        //reducing seconds by 1
        if (seconds != 0)
        {
            seconds--;
        }
    }

    void UpdateTimerUI()
    {
        if (timeDisplayBar)
        {
        }

        //Updates text display of timer
        if (timeDisplayText)
        {
            // Both values print with two digits, so 1 and 5 become "01:05".
            timeDisplayText.text = string.Format("{00:00}:{1:00}", minutes, seconds);
        }
    }
    void CheckForSounds()
    {
        // enableTimer is still true on the tick that reaches 00:00, which lets the time-over sound
        // play; on the final tick it is false and no cue plays.
        if (_audioSource && enableTimer)
        {
            _audioSource.volume = 0.5f;
            if (minutes == 0 && seconds == 0)
            {
                _audioSource.PlayOneShot(_timeOverSound);
                print("Running Time Over Sound");
            }
            else if (minutes == 0 && seconds == 30)
            {
                _audioSource.PlayOneShot(_30SecondsSound);
            }
            else if (minutes == 1 && seconds == 0)
            {
                _audioSource.PlayOneShot(_1MinuteSound);
                // Started once, on the tick that reads 1:00.
                StartCoroutine(TimeWarning());
            }
            else if (minutes == 3 && seconds == 0)
            {
                _audioSource.PlayOneShot(_3MinuteSound);
            }
            _audioSource.volume = 1;
        }
        else
        { Debug.Log("Audio Soure Not Found In Timer Script .."); }


    }

    IEnumerator TimeWarning()
    {///Time Warning
        // Red starts true, so the first flip after half a second turns the text green. It then
        // alternates every 0.5 seconds while the timer runs.
        bool Red = true;
        bool Green = false;


        while (enableTimer)
        {
            yield return new WaitForSeconds(.5f);
            if (Green)
            {
                timeDisplayText.color = Color.red;
                Red = true;
                Green = false;

            }
            else
            {
                if (Red)
                {
                    timeDisplayText.color = Color.green;
                    Red = false;
                    Green = true;
                }
            }

        }
    }
}
