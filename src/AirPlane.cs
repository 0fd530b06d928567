using UnityEngine;

/// <summary>
/// The smoke grenade's air strike: flies along its transform.right, drops one rocket over the
/// smoke, takes the grenade away and leaves the map.
/// </summary>
public class AirPlane : MonoBehaviour {

	public float speed = 100;
	SpawnPlane airPlaneSpawn_Script;
	GameObject smoke;
	bool flag;

	void Start () {
		airPlaneSpawn_Script = GameObject.Find ("AirPlaneSpawn").GetComponent<SpawnPlane> ();
		smoke = GameObject.FindGameObjectWithTag ("Smoke");
	}

	void Update () {
		transform.position += transform.right * speed * Time.deltaTime;
		if (!flag && smoke) {
			Vector3 smokePosition = smoke.GetComponent<SmokeGranade> ().smokePosition;
			if (Mathf.Abs (transform.position.x - smokePosition.x) <= speed * Time.deltaTime) {
				flag = true;
				Instantiate (airPlaneSpawn_Script.Rocket, new Vector3 (smokePosition.x, transform.position.y, 1), Quaternion.identity);
				// The rocket takes the grenade's place in SwitchTurn.spawnBulletCount.
				Destroy (smoke);
			}
		}
		// Spawned at x -18 or 535 by SmokeGranade; past those it is off the map.
		if (transform.position.x < -20 || transform.position.x > 540) {
			Destroy (gameObject);
		}
	}
}
