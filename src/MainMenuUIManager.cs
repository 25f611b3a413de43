using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the main menu: subscribes to menu events, sets default prefs, applies sound and handles
/// back/exit.
/// </summary>
public class MainMenuUIManager : MonoBehaviour
{

    public GameObject _exitDialogue,splash;
    public AudioClip buttonSound;
    public AudioSource audioSource;
    public GameObject settingDialogue;

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable so handlers do not outlive this object.
    /// </summary>
    void OnEnable()
    {
        _EventManager.Next += Play;
        _EventManager.MoreApps += MoreApps;
        _EventManager.RateUs += RateUs;
        _EventManager.Yes += Yes;
        _EventManager.No += No;
    }
    void OnDisable()
    {
        _EventManager.Next -= Play;
        _EventManager.MoreApps -= MoreApps;
        _EventManager.RateUs -= RateUs;
        _EventManager.Yes -= Yes;
        _EventManager.No -= No;
    }

    // Use this for initialization
    void Start()
    {
        if (_exitDialogue != null)
        {
            _exitDialogue.SetActive(false);
        }
         // The static flag shows the splash only once per app run, not on every return to the
         // menu.
         if(!_Constants.once){
           _Constants.once = true;
            splash.SetActive(true);
            StartCoroutine(waitforSplash());
        }

         

		audioSource = GetComponent <AudioSource>();


		
		// Defaults for first launch: sensitivity 0.2, sound on, fire mode 1.
		if (!PlayerPrefs.HasKey(_Constants.survivalModeHighestScore) )
		{
			PlayerPrefs.SetInt(_Constants.survivalModeHighestScore, 0);
		}
		if (!PlayerPrefs.HasKey ("Sensitivity")) {
            PlayerPrefs.SetFloat("Sensitivity", 0.2f);
		}
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetInt ("Sound", 1);
		}
		if (!PlayerPrefs.HasKey ("FireMode")) {
			PlayerPrefs.SetInt ("FireMode", 1);
		}
		

		// Applied here since AudioListener volume is not saved between runs.
		if(PlayerPrefs.GetInt("Sound") == 0){
			AudioListener.volume = 0;
		}
		if(PlayerPrefs.GetInt("Sound") == 1){
			AudioListener.volume = 1;
		}


          AdsManager.instance.InitAllAds();

    }

    IEnumerator waitforSplash(){
        yield return new  WaitForSeconds(3);
        splash.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The Android back button opens the exit dialogue after trying an ad.
        if(Input.GetKeyDown(KeyCode.Escape)){
            // check here before exit so that ad will not miss while quiting application 
            AdsManager.instance.ShowAppLovin();
            _exitDialogue.SetActive(true);
        } 
    }

    //press play button to go to game play
    void Play()
    {
        audioSource.PlayOneShot(buttonSound);
        Application.LoadLevel("GunSelection");
    }

    //open more apps page
    void MoreApps()
    {
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.MoreApps();
    }

    // show rate dialogue
    void RateUs()
    {
        // Marks the game as rated before the store page opens.
        PlayerPrefs.SetInt(_Constants.RateGame, 1);
        audioSource.PlayOneShot(buttonSound);
        AdsManager.instance.RateUs();
    }

    // application quit if press yes button in exit dialogue panel
    void Yes()
    {
        audioSource.PlayOneShot(buttonSound);
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    // close exit dialogue in main menu window
    void No()
    {
        audioSource.PlayOneShot(buttonSound);
        _exitDialogue.SetActive(false);
    }

    //for setting
    public void Setting()
    {
        settingDialogue.SetActive(true);
    }

}
