/*
 * Spawns waves when WaveEater sends SpawnWave or SpawnBackgroundWave by message after destroying
 * one, so each destroyed wave is replaced by one new wave of the same kind.
 */
using UnityEngine;

public class WaveSpawn : MonoBehaviour {

	public Transform wave_spawn;
	public Transform wave_background_spawn;
	public GameObject wave1;
	public GameObject wave_background;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SpawnWave (){
		GameObject clone = (GameObject)Instantiate(wave1, wave_spawn.position, wave_spawn.rotation);
		// Foreground waves are grouped under the object tagged WaveHolder; background waves at 854
		// stay at the scene root.
		clone.transform.parent = GameObject.FindWithTag("WaveHolder").transform;
	}

	void SpawnBackgroundWave(){
		Instantiate(wave_background, wave_background_spawn.position, wave_background_spawn.rotation);
	}

}
