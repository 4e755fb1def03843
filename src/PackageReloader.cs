using UnityEngine;

public class PackageReloader : MonoBehaviour {
	
	public PlaneControl planeControl;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Re-arms the plane when a new crate reaches this trigger.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Package"){
			planeControl.packageReady = true;
		}
	}
}
