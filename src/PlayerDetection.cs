using UnityEngine;

/// <summary>
/// A trigger on an animal's child object that sets the parent AI's follow and attack flags as the
/// player enters and leaves.
/// </summary>
public class PlayerDetection : MonoBehaviour {

    bool once;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // when player approaches the animal this component makes it follow the player
    void OnTriggerStay(Collider other) {
        if(other.tag == "Player") {
            transform.GetComponentInParent<AnimalAiCollider>().follow = true;
            // The alert shows once per detector, however many frames the player stays inside.
            if(!once){
                once = !once;
                _EventManager.AlertMessageShow();
            }
        }
        // The same component serves as the outer follow range and, when tagged AttackingCollider,
        // as the inner bite range.
        if( other.tag == "Player" && gameObject.tag == "AttackingCollider"  ) {
            Debug.Log("in attack  ");

            transform.GetComponentInParent<AnimalAiCollider>().attack = true;

        }
    }
    void OnTriggerExit(Collider other) {
        
        if(other.tag == "Player") {
            transform.GetComponentInParent<AnimalAiCollider>().follow = false;

        }
        if(other.tag == "Player" && gameObject.tag == "AttackingCollider") {
            transform.GetComponentInParent<AnimalAiCollider>().attack = false;

        }
    }
}
