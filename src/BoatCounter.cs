using UnityEngine;

public class BoatCounter : MonoBehaviour {

	/// <summary>
	/// Counts every boat that passes, the last one included.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Boat" || col.gameObject.tag == "LastBoat")
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().boatCounter++;
		}
	}
}
