/*
 * Holds the airplane and rocket prefabs that other scripts look up.
 */
using UnityEngine;

public class SpawnPlane : MonoBehaviour {

	public GameObject AirPlane;
	public GameObject Rocket;
}
