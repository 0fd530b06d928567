/*
 * Spawns one copy of the airplane prefab held by the scene's AirPlaneSpawn object once the grenade
 * nearly stops against a player, enemy or terrain collider. Start fixes the plane's spawn point
 * and facing from whose turn it is, and the collision handler uses them.
 */
using UnityEngine;

public class SmokeGranade : MonoBehaviour {
    private GameObject AirPlaneSpawn;
    private SpawnPlane airPlaneSpawn_Script;
    private bool flag=false;
    private Transform airPlaneClone;
    private ContactPoint2D[] contactPoint;
    public Vector3 smokePosition;
    private Vector3 spawnPosition;
    private Vector3 spawnEular;
	// Use this for initialization
	void Start(){
        AirPlaneSpawn = GameObject.Find("AirPlaneSpawn");  
        airPlaneSpawn_Script = AirPlaneSpawn.GetComponent<SpawnPlane>();
	    
        // On the player's turn the plane starts on the left, unrotated; on the enemy's turn it
        // starts on the right, turned 180 degrees about Y. If neither flag is set, both stay zero.
        if (PlayerTankScript.playerTurn)
        {
            print("PlayerTurn");
            spawnPosition=new Vector3(-18f,300f,1f);
            spawnEular = new Vector3(0f, 0f, 0f);
        }
        else if (PlayerTankScript.enemyTurn)
        {
            print("EnemyTurn");
            spawnPosition = new Vector3(535f, 300f, 1f);
            spawnEular = new Vector3(0f, 180f, 0f);
        }
	}
	
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Terrain")
        {
            if (rigidbody2D.velocity.magnitude <= 0.5f)
            {
                // The flag is never cleared, so each grenade spawns at most one plane, although
                // this handler runs on every frame of contact.
                if (!flag)
                {
                    flag = true;

                    contactPoint = collision.contacts;

                    smokePosition = gameObject.transform.position;
                    smokePosition = new Vector3(smokePosition.x, smokePosition.y, 1);

                    airPlaneClone = Instantiate(airPlaneSpawn_Script.AirPlane.transform, transform.position, Quaternion.identity) as Transform;
                    airPlaneClone.transform.position = spawnPosition;
                    airPlaneClone.transform.eulerAngles = spawnEular;
                }
            }
        }
    }   
}
