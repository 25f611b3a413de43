/*
 * Drives the level-selection screen for classic (ModeSelected 0) and challenge (ModeSelected 1)
 * modes. Start seeds unlock progress in PlayerPrefs on the first visit, clears the lock child of
 * each unlocked level and highlights the level stored in _Constants.level. LevelSelected moves
 * that highlight and stores the choice, and Play shows the loading panel and loads GamePlay after
 * 2.5 seconds. WatchVideoToUnlock marks a level unlocked and refreshes the icons through
 * LockingLevel when a rewarded video is available.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    string sceneName;
    public GameObject loading;
    public AudioClip buttonSound;
    public AudioSource aud;
    int lastunlock;
    public GameObject[] levels;
    public GameObject[] hover;
    string levelKey;

    void Start()
    {
        // WaitForSeconds in the load coroutine runs on scaled time, so a time scale left at 0 by
        // an earlier scene would stall the load.
        Time.timeScale = 1f;
        loading.SetActive(false);
        aud = GetComponent<AudioSource>();
        for (int i = 0; i < hover.Length; i++)
        {
            hover[i].SetActive(false);
        }
        // On the first challenge visit, level 0's flag and an unlock count of 1 are stored so the
        // first level is open.
        if (_Constants.ModeSelected == 1 && !PlayerPrefs.HasKey(_Constants.LastLevelUnLock))
        {
            PlayerPrefs.SetInt("Level0", 1);
            PlayerPrefs.SetInt(_Constants.LastLevelUnLock, 1);
        }
        if (_Constants.ModeSelected == 0 && !PlayerPrefs.HasKey(_Constants.LastLevelUnlockClassicMode))
        {
            PlayerPrefs.SetInt(_Constants.LastLevelUnlockClassicMode, 1);
        }
        if (_Constants.ModeSelected == 1)
        {
            // A ModeSelected other than 0 or 1 leaves lastunlock at 0, so no level is shown
            // unlocked.
            lastunlock = PlayerPrefs.GetInt(_Constants.LastLevelUnLock);
        }
        if (_Constants.ModeSelected == 0)
        {
            lastunlock = PlayerPrefs.GetInt(_Constants.LastLevelUnlockClassicMode);
        }
        //hide the lock of every unlocked level
        for (int i = 0; i < lastunlock; i++)
        {
            // lastunlock is a count: a value of 3 turns off child 3 on levels[0] to levels[2]. A
            // count larger than levels.Length throws.
            levels[i].transform.GetChild(3).gameObject.SetActive(false);
        }
        // _Constants.level is static and keeps its value across scene loads, starting at 1, so the
        // last chosen level is highlighted again.
        hover[_Constants.level - 1].SetActive(true);
        Debug.Log(_Constants.level);
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0f;
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1f;
        }
        AdsManager.instance.ShowChartBoost();
    }

    //highlight the selected level and remember it
    public void LevelSelected(int lvl)
    {
        aud.PlayOneShot(buttonSound);
        Debug.Log(hover.Length);
        for (int i = 0; i < hover.Length; i++)
        {
            hover[i].SetActive(false);
        }
        for (int i = 0; i < hover.Length; i++)
        {
            levels[i].transform.GetChild(0).gameObject.SetActive(true);
        }
        // Child 0 is first turned on for every level and then turned off only on the chosen one.
        // That loop runs to hover.Length, so levels must be at least as long as hover.
        levels[lvl - 1].transform.GetChild(0).gameObject.SetActive(false);
        hover[lvl - 1].SetActive(true);
        sceneName = "Scene1";
        // Stored statically so GameController and TimeManager read the chosen level after GamePlay
        // loads.
        _Constants.level = lvl;
        Debug.Log(_Constants.level);
    }

    void Update()
    {

    }

    public void Play()
    {
        sceneName = "Scene1";
        // sceneName was just set, so this always runs.
        if (sceneName != null)
        {
            aud.PlayOneShot(buttonSound);
            loading.SetActive(true);
            StartCoroutine(waitToLoadGamePlay());
        }
    }

    IEnumerator waitToLoadGamePlay()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadSceneAsync("GamePlay");
    }

    public void Back()
    {
        aud.PlayOneShot(buttonSound);
        Application.LoadLevel("ModeSelection");
    }

    //unlock a level after watching a rewarded video
    public void WatchVideoToUnlock(int levelNumber)
    {
        if (AdsManager.instance.CheckRewardedVideoIsAvailable())
        {
            // Keys are "Level" plus the number, the same form LockingLevel reads for indexes 0
            // upward.
            PlayerPrefs.SetInt("Level" + levelNumber, 1);
            LockingLevel();
            AdsManager.instance.ShowRewardedVideo();
        }
    }

    public void LockingLevel()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levelKey = "Level" + i;
            if (AdsManager.instance.CheckRewardedVideoIsAvailable())
            {
                // A missing key reads as 0 and counts as locked. With a video available, a locked
                // level turns on child 0 of its child 0; without one it turns on child 0 itself.
                // An unlocked level turns child 0 off in both cases.
                if (PlayerPrefs.GetInt(levelKey) == 0)
                {
                    levels[i].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    levels[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            else
            {
                Debug.Log("Level " + levelKey + "    " + PlayerPrefs.GetInt(levelKey) + "  player preferances ");
                if (PlayerPrefs.GetInt(levelKey) == 0)
                {
                    levels[i].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    levels[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }
}
