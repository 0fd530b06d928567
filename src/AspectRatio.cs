/*
 * Sets the attached camera's aspect ratio to 1.6 once, in Start.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {

	Camera cam;

	void Start(){
		cam = GetComponent<Camera>();
			cam.aspect = 1.6f;
	
	}


	void Update () {
	
	}
}
