/*
 * Drops a package from the spawner when a first touch begins, but only while packageReady is set.
 * The flag starts true and is cleared on each drop; PackageReloader sets it again when a package
 * enters its trigger.
 */
using UnityEngine;

public class PlaneControl : MonoBehaviour {

	public Transform packageSpawner;
	public GameObject package;
	public GUIText score;
	public int packagesCaught;
	public bool packageReady;

	// Use this for initialization
	void Start () {

		packageReady = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount > 0 ){
			if (Input.GetTouch(0).phase == TouchPhase.Began && packageReady){
			Instantiate(package, packageSpawner.position, packageSpawner.rotation);
			packageReady = false;
			}
		}
	
	}


}
