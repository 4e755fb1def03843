/*
 * Sets lastBoatBool on the main camera's GameSceneGUI when an object tagged LastBoat enters this
 * trigger.
 */
using UnityEngine;

public class LastBoatChecker : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "LastBoat"){
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().lastBoatBool = true;
		}
	}


}
