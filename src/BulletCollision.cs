using UnityEngine;

/// <summary>
/// Blasts the shell where it touches the ground or a tank, carves the crater, lets the loose
/// ground fall one row a frame, then rebuilds the terrain's outline and removes the shell.
/// </summary>
public class BulletCollision : MonoBehaviour {

	/// <summary>
	/// Cleared by a shell's own script (bounce, grenade) to defer the blast until it sets it again.
	/// </summary>
	public bool executeBlast = true;
	public bool destroyTerrain;
	public Vector2 collisionPoint_Pos;
	/// <summary>
	/// Set while a shot is in flight; SwitchTurn clears it when the turn passes.
	/// </summary>
	public static bool waitForFire;

	GameObject blastCircle;
	BlastRadiusTrigger blastCircleScript;
	BulletProperties bullet_Properties;
	Mapping mapping_Script;
	TerrainGenerator terrain_Script;
	AudioData audioScript;
	bool landed;
	bool blastStarted;
	bool settling;

	void Start () {
		blastCircle = gameObject.transform.GetChild (0).gameObject;
		blastCircleScript = blastCircle.GetComponent<BlastRadiusTrigger> ();
		bullet_Properties = gameObject.GetComponent<BulletProperties> ();
		GameObject terrain = GameObject.Find ("Terrain");
		mapping_Script = terrain.GetComponent<Mapping> ();
		terrain_Script = terrain.GetComponent<TerrainGenerator> ();
		audioScript = GameObject.Find ("AudioData").GetComponent<AudioData> ();
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (collision.gameObject.tag == "Terrain" || collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy") {
			if (!executeBlast) {
				landed = true;
			} else if (!destroyTerrain) {
				BlastOnCollision (collision.contacts [0].point);
			}
		}
	}

	void Update () {
		// A deferred blast goes off where the shell lies once its script allows it.
		if (landed && executeBlast && !destroyTerrain) {
			BlastOnCollision (transform.position);
		}
		if (destroyTerrain && !blastStarted) {
			blastStarted = true;
			for (int radius = bullet_Properties.bulletBlastRadius; radius >= 0; radius--) {
				mapping_Script.GetDestructionArea (collisionPoint_Pos, radius);
			}
			mapping_Script.ApplyTexture ();
			settling = true;
		} else if (settling) {
			mapping_Script.UpdatePhysics (collisionPoint_Pos, bullet_Properties.bulletBlastRadius);
			mapping_Script.ApplyTexture ();
			if (mapping_Script.emptySpace) {
				audioScript.RockSlideSound ();
			} else {
				settling = false;
				terrain_Script.BuildMesh ();
				terrain_Script.UpdateMesh ();
				mapping_Script.ResetBlockData ();
				DestroyBullet ();
			}
		}
	}

	void BlastOnCollision (Vector2 point) {
		blastCircleScript.blastRadius = bullet_Properties.bulletBlastRadius;
		blastCircleScript.blastMaxScore = bullet_Properties.bulletMaxScore;
		collisionPoint_Pos = point;
		destroyTerrain = true;
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		blastCircle.transform.position = new Vector3 (point.x, point.y, 267);
		// Stopped with its collider off, so the spent shell touches nothing more.
		gameObject.rigidbody2D.velocity = Vector2.zero;
		gameObject.rigidbody2D.isKinematic = true;
		gameObject.collider2D.enabled = false;
		audioScript.ExplosionSound (WeaponArragment.bulletIndex);
	}

	public void DestroyBullet () {
		SwitchTurn.spawnBulletCount--;
		Destroy (gameObject);
	}
}
