using UnityEngine;

public class WaveEater : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Each wave that is removed spawns one replacement, keeping the number of waves constant.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Wave"){
			Destroy(col.gameObject);
			GameObject.FindWithTag("WaveSpawner").SendMessage("SpawnWave");
			
		} else if (col.gameObject.tag == "WaveBackground") {
			Destroy(col.gameObject);
			GameObject.FindWithTag("WaveSpawner").SendMessage("SpawnBackgroundWave");
		}
	}
}
