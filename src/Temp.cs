using UnityEngine;

/// <summary>
/// Only prints to the console on start and on mouse hover.
/// </summary>
public class Temp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		print("Hello");
	}
	
	void OnMouseOver() {
		print("Hello");
	}
}
