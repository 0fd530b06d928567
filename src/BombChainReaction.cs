/*
 * Splits a bomb into two more when it first lands. The first hit on terrain, a player or an enemy
 * arms the spawn, as long as fewer than eight bombs have been spawned in all. Update then creates
 * one copy of the player's fourth weapon per frame, five units above this object. Each copy is
 * pushed up and sideways and counted in SwitchTurn.spawnBulletCount.
 */
using UnityEngine;

public class BombChainReaction : MonoBehaviour {

    public PlayerTankScript Player_Script;
    public Transform bullet;
    Vector3 spawnPos;
    /// <summary>
    /// Shared by every instance and used as the index into Clone, so it caps the chain across all
    /// bombs, not per bomb.
    /// </summary>
    public static int bombCount;
    bool spawnChain;
    bool flag;
    int spawnBombCount;
    Transform[] Clone = new Transform[100];   

	// Use this for initialization
	void Start () {
        Player_Script = GameObject.Find("Player_Canon").GetComponent<PlayerTankScript>();
        bullet = Player_Script.Weapons[3];

	}

    // Update is called once per frame
    void Update()
    {
        // Runs on two frames: on the first, spawnBombCount is 0 and the copy tilts right along
        // normalized (0.2, 1); on the second, it is 1 and the copy tilts left. At 2 spawning
        // stops.
        if (spawnBombCount < 2  && spawnChain)
        {
            if (spawnBombCount == 0)
            {
                spawnPos = new Vector3(transform.position.x, transform.position.y + 5, 1);
                Clone[bombCount] = Instantiate(bullet, spawnPos, Quaternion.identity) as Transform;
                SwitchTurn.spawnBulletCount++;
                Vector3 force = new Vector3(0.2f, 1f, 0).normalized;
                Clone[bombCount].rigidbody2D.AddForce(force * 5000f);
            }
            else
            {
                spawnPos = new Vector3(transform.position.x, transform.position.y + 5, 1);
                Clone[bombCount] = Instantiate(bullet, spawnPos, Quaternion.identity) as Transform;
                SwitchTurn.spawnBulletCount++;
                Vector3 force = new Vector3(-0.2f, 1f, 0).normalized;
                Clone[bombCount].rigidbody2D.AddForce(force * 5000f);
            }
            spawnBombCount++;
            bombCount++;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // The flag lets only the first qualifying collision arm the spawn, even if the bomb keeps
        // touching the ground.
        if (bombCount < 8 && !flag)
        {
            if (collision.gameObject.tag == "Terrain" || collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy")
            {
                spawnChain = true;
                flag = true;
            }
        }
    }
}
