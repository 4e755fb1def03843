/*
 * Bobs the object up and down at waveBounce units per second.
 */
using UnityEngine;

public class WaveAnimation : MonoBehaviour {

	public float waveBounce = 0.1F;

	public bool bounceUp = true;


	void Update () {

		if (bounceUp == true){
			gameObject.transform.position += Vector3.up * waveBounce * Time.deltaTime;
		} else {
			gameObject.transform.position += Vector3.down * waveBounce * Time.deltaTime;
		}


		// The object turns down above y 11.5 and up below y 10.8; between the two bounds it keeps
		// its current direction.
		if (gameObject.transform.position.y > 11.5){
			bounceUp = false;
		} 
		if (gameObject.transform.position.y < 10.8){
			bounceUp = true;
		}



	}
}
