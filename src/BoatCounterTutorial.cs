/*
 * Each boat, missed or not, that enters this trigger adds one to the tutorial GUI's boatCounter on
 * the main camera.
 */
using UnityEngine;

public class BoatCounterTutorial : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Boat" || col.gameObject.tag == "MissedBoat")
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUITutorial>().boatCounter++;
		}
	}
}
