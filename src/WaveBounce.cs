/*
 * Moves the object in local space from its starting local position to pointB and back, one second
 * each way, forever.
 */
using UnityEngine;
using System.Collections;

public class WaveBounce : MonoBehaviour {

	public Vector2 pointB;

	IEnumerator Start (){
		Vector3 pointA = transform.localPosition;
		while (true){
			// pointB is a Vector2, so when it converts to Vector3 its z is 0, whatever z the start
			// position had.
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 1.0f));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, 1.0f));
		}
	}

	IEnumerator MoveObject (Transform mTransform, Vector3 startPos, Vector3 endpos, float time){
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i<1.0f)
		{
			i += Time.deltaTime * rate;
			mTransform.localPosition = Vector3.Lerp(startPos, endpos, i);
			yield return null;
		}
	}


	void Update () {

	}


}
