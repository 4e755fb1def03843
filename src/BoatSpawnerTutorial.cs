/*
 * Spawns tutorial boats every three seconds while the tutorial GUI on the main camera still has
 * boatsLeft, counting that number down by one per spawn and tagging the fourth and later boats as
 * MissedBoat.
 */
using UnityEngine;

public class BoatSpawnerTutorial : MonoBehaviour {

	public Transform boatSpawn;

	public GameObject boat;
	
	private float timeElapsed;
	private float respawnTime;
	private bool respawn;

	private int boatsSpawned;


	void Start () {
		
		SpawnBoat ();
		respawnTime = 3;
	}
	

	void Update () {
		
		timeElapsed += Time.deltaTime;
		
		// Once boatsLeft reaches 0, SpawnBoat no longer resets timeElapsed, so this check passes
		// every frame but spawns nothing.
		if (timeElapsed >= respawnTime){
			SpawnBoat();
			respawn = true;
		}
	}
	
	void SpawnBoat(){
		
		if(GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUITutorial>().boatsLeft > 0 ){
			GameObject clone = (GameObject)Instantiate(boat, boatSpawn.position, boatSpawn.rotation);
			clone.transform.parent = GameObject.FindWithTag("BoatSpawner").transform;
			timeElapsed = 0;

			boatsSpawned ++;

			// boatsSpawned is already incremented for this boat, so the first three keep their
			// prefab tag and every later one becomes MissedBoat.
			if (boatsSpawned >= 4){
				clone.transform.tag = "MissedBoat";
			}
			
			GameObject.FindWithTag("MainCamera").GetComponent<GameSceneGUITutorial>().boatsLeft -- ;
		}
	}
}
