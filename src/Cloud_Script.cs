/*
 * Drifts the object left at 20 units a second; once x passes -250 it wraps to x 770, at a random
 * integer height from 30 to 249 and depth 1 or 2.
 */
using UnityEngine;

public class Cloud_Script : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		transform.position -= transform.right * Time.deltaTime*20;
		if (transform.position.x < -250) {
			transform.position = new Vector3 (700 + 70, Random.Range (30, 250), Random.Range (1, 3));
		}
	}
}
