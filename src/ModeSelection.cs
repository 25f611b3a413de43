/*
 * Handles the mode menu. Start clears survival mode and shows an interstitial, Update shows the
 * saved survival high score, and ModeSelect uses the pressed button's name to set ModeSelected or
 * survivalMode and load the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{

    public AudioSource audioSource;
    public AudioClip buttonClip;
    public Text bestScoreText;

    // Use this for initialization
    void Start()
    {
        _Constants.survivalMode = false;
        AdsManager.instance.ShowInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        bestScoreText.text = "High Score : " + PlayerPrefs.GetInt(_Constants.survivalModeHighestScore);
    }

    //select modes as per condition
    public void ModeSelect(Button b)
    {
        audioSource.PlayOneShot(buttonClip);
        // Names are matched exactly; a button with any other name only plays the click sound.
        if (b.name == "Classic")
        {
            _Constants.ModeSelected = 0;
            Application.LoadLevel("ClassicLevelSelection");
        }
        if (b.name == "Challenge")
        {
            _Constants.ModeSelected = 1;
            Application.LoadLevel("ChallengeLevelSelection");
        }
        if (b.name == "Back")
        {
            _Constants.ModeSelected = 1;
            Application.LoadLevel("GunSelection");
        }
        if (b.name == "Survival")
        {
			_Constants.survivalMode = true;
			Application.LoadLevel("SurvivalMode");
		} 
    }
}
