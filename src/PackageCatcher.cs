using UnityEngine;

public class PackageCatcher : MonoBehaviour {

	GameObject bSpawn;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A Package-tagged entry is matched but nothing happens.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Package"){

		}
	}
}
