/*
 * Backs the settings dialogue. Start restores fire mode, sound and look sensitivity from
 * PlayerPrefs, and each handler saves the change, shows the button that matches the stored state
 * and, for sound, mutes or unmutes all audio through AudioListener.volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSetting : MonoBehaviour
{

    public Slider sensitivitySlider;
    public GameObject soundOnButton, soundOffButton, settingDialogue, autoFireButton, manualFireButton;
    void Start()
    {
        FireModeSetting(PlayerPrefs.GetInt("FireMode"));
        SoundsSetting(PlayerPrefs.GetInt("Sound"));
        // GetFloat returns 0 for a missing key; MainMenuUIManager stores a 0.2 default on first
        // launch.
        sensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SoundsSetting(int s)
    {

        // Only 0 and 1 do anything; other values leave the preference, buttons and volume
        // unchanged. With 0 the on button is shown and the off button hidden, so the visible
        // button is the opposite of the current state.
        if (s == 0)
        {
            PlayerPrefs.SetInt("Sound", 0);
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);
            AudioListener.volume = 0f;
        }

        if (s == 1)
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
            AudioListener.volume = 1f;
        }
    }
    public void FireModeSetting(int s)
    {

        if (s == 0)
        {
            PlayerPrefs.SetInt("FireMode", 0);
            manualFireButton.SetActive(false);
            autoFireButton.SetActive(true);
        }

        if (s == 1)
        {
            PlayerPrefs.SetInt("FireMode", 1);
            manualFireButton.SetActive(true);
            autoFireButton.SetActive(false);
        }
    }

    public void OnchangeSensitivity()
    {
        PlayerPrefs.SetFloat("Sensitivity", sensitivitySlider.value);
    }

    public void CloseSetting()
    {
        settingDialogue.SetActive(false);
    }


}
