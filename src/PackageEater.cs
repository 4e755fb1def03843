/*
 * Removes packages that reach this trigger. A game drop tagged DroppedPackage adds one to the
 * persistent LifetimeSplashed count, resets the streak and costs one miss. Menu drops and untagged
 * objects are only destroyed.
 */
using UnityEngine;

public class PackageEater : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "DroppedPackage"){
			int lifetimeSplashed = PlayerPrefs.GetInt("LifetimeSplashed");
			PlayerPrefs.SetInt("LifetimeSplashed", ++lifetimeSplashed);
			Destroy(col.gameObject);
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().streak = 0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUI>().missesLeft -- ;

		} else if (col.gameObject.tag == "MenuPackage"){
			Destroy(col.gameObject);
		} else if (col.gameObject.tag == "Untagged"){
			Destroy(col.gameObject);
		}
	}
}
