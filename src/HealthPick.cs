/*
 * When a collider tagged Usable enters this trigger, passes this object to that collider's
 * HealthPickup.PickUpItem.
 */
using UnityEngine;

public class HealthPick : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter(Collider other) {
        Debug.Log(other.name);
        if(other.tag == "Usable" ){
            other.gameObject.GetComponent<HealthPickup>().PickUpItem(transform.gameObject);
        }
    }
}
