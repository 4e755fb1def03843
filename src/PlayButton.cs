using UnityEngine;

/// <summary>
/// Any click or touch anywhere loads the game scene.
/// </summary>
public class PlayButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)){
			Application.LoadLevel("GameScene");
		}
	}
}
