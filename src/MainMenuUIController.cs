using UnityEngine;

/// <summary>
/// Button handlers that raise _EventManager events; MainMenuUIManager handles them.
/// </summary>
public class MainMenuUIController : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play()
    {
        _EventManager.Next();
    }
    public void MoreApps()
    {
        _EventManager.MoreApps();
    }
    public void RateUs()
    {
        _EventManager.RateUs();
    }
    public void Yes()
    {
        _EventManager.Yes();
    }
    public void No()
    {
        _EventManager.No();
    }
}
