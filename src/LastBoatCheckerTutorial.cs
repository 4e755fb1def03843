/*
 * Calls DropPackage on the object tagged MainCamera when a boat enters this trigger.
 */
using UnityEngine;

public class LastBoatCheckerTutorial : MonoBehaviour {


	// Tutorial Scene

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "Boat"){
			
			GameObject.FindWithTag("MainCamera").SendMessage("DropPackage");
			
		}
		
	}
}
