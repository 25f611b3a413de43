using UnityEngine;

/// <summary>
/// Holds weapon images; OnValueChanged has no effect.
/// </summary>
public class CheckImageCentered : MonoBehaviour {
    public GameObject[] weaponImages;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnValueChanged(){
        
    }
}
