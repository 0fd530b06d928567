using UnityEngine;

/// <summary>
/// The shell's blast circle. Once the shell blasts and fills in its radius, each tank within it
/// loses health: blastMaxScore at the centre, falling to none at the edge.
/// </summary>
public class BlastRadiusTrigger : MonoBehaviour {

	public int blastRadius;
	public float blastMaxScore;
	bool flag;

	void Update () {
		if (blastRadius > 0 && !flag) {
			flag = true;
			Health.PlayerHealth -= BlastScore (GameObject.FindGameObjectWithTag ("Player"));
			Health.EnemyHealth -= BlastScore (GameObject.FindGameObjectWithTag ("Enemy"));
		}
	}

	float BlastScore (GameObject tank) {
		Vector2 distance = tank.transform.position - transform.position;
		if (distance.magnitude >= blastRadius) {
			return 0;
		}
		return blastMaxScore * (1 - distance.magnitude / blastRadius);
	}
}
