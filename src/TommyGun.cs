/*
 * Fires a machine-gun burst by self-replication. Each bullet, 0.1 s after its first Update, clones
 * itself at the active cannon and launches the clone, which repeats this. The static bombCount is
 * shared by every copy and ends the chain after ten clones; nothing in this class resets it.
 */
using UnityEngine;

public class TommyGun : MonoBehaviour {

	public static int bombCount=0;
	Transform[] Clone = new Transform[100];
	private bool flag=false;
	private GameObject Player;
	private GameObject Enemy;

	private PlayerTankScript Player_Script;
	private EnemyTankScript Enemy_Script;

	private Transform bullet;

	private float PowerMultiPlier;
	private float PowerValue;

	private Vector3 spawnPosition;
	private Vector3 velocityDirection;

	// Use this for initialization
	void Start () {
		if (PlayerTankScript.playerTurn)
		{
			Player = GameObject.Find("Player_Canon");
			Player_Script=Player.GetComponent<PlayerTankScript>();
			// Both bounds are equal, so the multiplier is exactly the cannon's value; only
			// PowerValue varies, e.g. a set power of 50 gives 40 to 60.
			PowerMultiPlier=Random.Range(Player_Script.PowerMultiplier,Player_Script.PowerMultiplier);
			PowerValue=Random.Range(Player_Script.Power_Value-10f,Player_Script.Power_Value+10f);
			spawnPosition=Player.transform.position +Player.transform.right*30f;
			velocityDirection=Player.transform.right*PowerMultiPlier*PowerValue;
		}
		else if (PlayerTankScript.enemyTurn)
		{
			Enemy = GameObject.Find("Enemy_Canon");
			Enemy_Script=Enemy.GetComponent<EnemyTankScript>();
			PowerMultiPlier=Random.Range(Enemy_Script.PowerMultiplier,Enemy_Script.PowerMultiplier);
			PowerValue=Random.Range(Enemy_Script.Power_Value-10f,Enemy_Script.Power_Value+10f);
			spawnPosition=Enemy.transform.position +Enemy.transform.right*30f;
			velocityDirection=Enemy.transform.right*PowerMultiPlier*PowerValue;
		}

	}
	// Update is called once per frame
	void Update () {
		// The flag limits each copy to one scheduled clone.
		if (!flag)
		{
			if (bombCount<10)
			{
				Invoke("InstatiateBomb",0.1f);
				flag=true;
			}
		}
	}
	void InstatiateBomb()
	{
		Clone[bombCount]=Instantiate(gameObject.transform,spawnPosition,
		                                               Quaternion.identity)as Transform;
		SwitchTurn.spawnBulletCount++;
			// Stops the new bullet from colliding with the bullet that spawned it.
			Physics2D.IgnoreCollision(gameObject.collider2D,Clone[bombCount].gameObject.collider2D);
			Clone[bombCount].rigidbody2D.velocity=velocityDirection;
			bombCount++;
	}
}
