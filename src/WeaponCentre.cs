/*
 * Each frame, turns horizontal mouse drag into world-space x movement since the previous frame,
 * stored in the static delta_X, projecting through cameraScroll at depth 53.2. Once the button is
 * released the value decays 3% a frame toward 0, and a pause sets it to 0.
 */
using UnityEngine;

public class WeaponCentre : MonoBehaviour {

	Vector3 MousePos, prevPos;
	public static float delta_X;
	public Camera cameraScroll;

	void CalculateDelta(){
		if (Input.GetMouseButtonDown(0) && !PauseAction.pause) {
			MousePos = Input.mousePosition;
			MousePos = new Vector3(MousePos.x, MousePos.y, 53.2f);
			MousePos = cameraScroll.ScreenToWorldPoint (MousePos);
			prevPos = MousePos;		
		}

		if (Input.GetMouseButton (0) && !PauseAction.pause) {
			MousePos = Input.mousePosition;
			MousePos = new Vector3(MousePos.x, MousePos.y, 53.2f);
			MousePos = cameraScroll.ScreenToWorldPoint (MousePos);
			delta_X = MousePos.x - prevPos.x;
			prevPos = MousePos;
		} else if(!PauseAction.pause){
			delta_X = Mathf.Lerp (delta_X, 0, .03f);
		}
		if (PauseAction.pause) {
			delta_X = 0;
		}
	}

	void Update () {
		CalculateDelta ();
	}
}
