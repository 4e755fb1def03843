using UnityEngine;

public class BoatHorizontalMovementTutorial : MonoBehaviour {


	public float boatSpeed;

	// Use this for initialization
	void Start () {
	
		// Overrides any inspector value, so the tutorial boats always move at 10.5 units per
		// second.
		boatSpeed = 10.5f;
	}
	
	// Update is called once per frame
	void Update () {
	
		gameObject.transform.position += Vector3.right * boatSpeed * Time.deltaTime;


	}
}
