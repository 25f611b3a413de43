using UnityEngine;

/// <summary>
/// A trigger that fails the level when the player enters it.
/// </summary>
public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider other) {
        // Only objects tagged lava fail the game.
        if(other.tag == "Player" && gameObject.tag == "lava"){
            // Needs a scene object named "UIManagers" with a _GameUIManager component.
            GameObject.Find("UIManagers").GetComponent<_GameUIManager>().GameFailed();
        }
    }
}
