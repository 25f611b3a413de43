using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a gameplay scene's panels: level complete (which unlocks the next level), level failed
/// and the alert.
/// </summary>
public class _GameUIManager : MonoBehaviour
{

    public GameObject levelCompletePanel, levelFailedPanel, alertPanel;

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable so handlers do not outlive this object.
    /// </summary>
    void OnEnable()
    {
        _EventManager.GameCompleted += GameCompleted;
        _EventManager.GameFailed += GameFailed;
        _EventManager.AlertMessageShow += AlertMessageShow;
    }
    void OnDisable()
    {
        _EventManager.GameCompleted -= GameCompleted;
        _EventManager.GameFailed -= GameFailed;
        _EventManager.AlertMessageShow -= AlertMessageShow;
    }

    // show the complete panel, pause, and unlock the next level of the mode played
    void GameCompleted()
    {
        levelCompletePanel.SetActive(true);
        // LevelSelection sets the time scale back to 1.
        Time.timeScale = 0f;
        string key = _Constants.ModeSelected == 1 ? _Constants.LastLevelUnLock : _Constants.LastLevelUnlockClassicMode;
        // Level 10 is the last, and replaying an earlier level never lowers the saved unlock.
        if (_Constants.level < 10 && PlayerPrefs.GetInt(key) < _Constants.level + 1)
        {
            PlayerPrefs.SetInt(key, _Constants.level + 1);
        }
    }

    // show the failed panel and pause; TimeManager stops counting on the flag
    public void GameFailed()
    {
        _Constants.GameFailed = true;
        levelFailedPanel.SetActive(true);
        Time.timeScale = 0f;
    }

    void AlertMessageShow()
    {
        alertPanel.SetActive(true);
        StartCoroutine(waitToHideAlert());
    }

    IEnumerator waitToHideAlert()
    {
        yield return new WaitForSeconds(3);
        alertPanel.SetActive(false);
    }
}
