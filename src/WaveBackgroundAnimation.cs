using UnityEngine;

public class WaveBackgroundAnimation : MonoBehaviour {
	
	public float waveSpeed = 0.5f;
	
	// Update is called once per frame
	void Update () {
	
		// Moves left at waveSpeed units per second, independent of frame rate.
		transform.position -= Vector3.right * waveSpeed * Time.deltaTime;
		
	}
	
}
