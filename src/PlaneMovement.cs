/*
 * Moves the object back and forth forever between its starting position and pointB, three seconds
 * each way.
 */
using UnityEngine;
using System.Collections;

public class PlaneMovement : MonoBehaviour {
	
	public Vector3 pointB;
	
	IEnumerator Start (){
		Vector3 pointA = transform.position;
		while (true){
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 3.0f));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, 3.0f));
		}
	}
	
	IEnumerator MoveObject (Transform mTransform, Vector3 startPos, Vector3 endpos, float time){
		float i = 0.0f;
		// rate is the fraction of the trip covered per second: time 3 gives 1/3, so i reaches 1
		// after about three seconds, and Lerp clamps any overshoot onto endpos.
		float rate = 1.0f/time;
		while (i<1.0f)
		{
			i += Time.deltaTime * rate;
			mTransform.position = Vector3.Lerp(startPos, endpos, i);
			yield return null;
		}
	}
	
	
	void Update () {
	
	}
	
	
}
