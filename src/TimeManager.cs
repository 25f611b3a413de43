/*
 * Sets a per-level time limit from _Constants.level and shows it in the objective dialogue. In
 * challenge mode it counts down each frame, shows minutes and seconds, and raises GameFailed once
 * when time reaches zero. In classic mode the timer's panel is hidden and no countdown runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{

    public float levelTime;
    float timer;
    int minutes;
    int seconds;
    string timeNow;

    public Text timerText;
    public Text timeTextObjectiveDialogue;
    void Start()
    {
        if (_Constants.level == 1)
        {
            levelTime = 120f;
        }
        else if (_Constants.level == 2)
        {
            levelTime = 300f;
        }
        else if (_Constants.level == 3)
        {
            levelTime = 320f;
        }
        else if (_Constants.level == 4)
        {
            levelTime = 400f;
        }
        else if (_Constants.level == 5)
        {
            levelTime = 400f;
        }
        else if (_Constants.level == 6)
        {
            levelTime = 420f;
        }
        else if (_Constants.level == 7)
        {
            levelTime = 430f;
        }
        else if (_Constants.level == 8)
        {
            levelTime = 440f;
        }
        else if (_Constants.level == 9)
        {
            levelTime = 450f;
        }
        else if (_Constants.level == 10)
        {
            levelTime = 400f;
        }
        // A level outside 1 to 10 keeps the levelTime set in the Inspector.
        timer = levelTime;
        minutes = ((int)timer) / 60;
        seconds = ((int)timer) % 60;
        // A trailing zero is added only when seconds are 0, so 120 s shows as 2:00 min. Other
        // values are not padded: 320 s shows as 5:20, but 305 s shows as 5:5.
        if (seconds == 0)
        {
            timeTextObjectiveDialogue.text = string.Format("" + minutes + ":" + seconds + "0 min.");
        }
        else
        {
            timeTextObjectiveDialogue.text = string.Format("" + minutes + ":" + seconds + " min.");
        }
        if (_Constants.ModeSelected == 0)
        {
            timerText.transform.parent.gameObject.SetActive(false);
        }
        // These statics keep their values across scene loads, so a previous run's failure or
        // time-up is cleared here.
        _Constants.GameFailed = false;
        _Constants.timeUp = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (_Constants.ModeSelected == 1)
        {
            if (!_Constants.survivalMode)
            {
                // Counting stops once the game has failed or time is up, so the shown time
                // freezes.
                if (!_Constants.GameFailed && !_Constants.timeUp)
                {
                    timer -= Time.deltaTime;
                    minutes = ((int)timer) / 60;
                    seconds = ((int)timer) % 60;
                }
                if (!_Constants.timeUp)
                {
                    // The int cast truncates, so time runs out as soon as timer drops below one
                    // second; 0.98 gives 0 and 0. Setting timeUp keeps GameFailed from being
                    // raised again on later frames.
                    if (minutes == 0 && seconds == 0)
                    {
                        _Constants.timeUp = true;
                        _EventManager.GameFailed();
                    }
                }

                // Not padded, so one minute five seconds reads as 1 : 5.
                timerText.text = "" + minutes + " : " + seconds;
            }

        }

    }
}
