/*
 * Makes a projectile bounce at a fixed speed and explode on its fourth contact, or at once on
 * touching a player or enemy. Every bounce before that plays a bounce sound. The blast hands the
 * bullet's radius and score to the blast trigger on its first child object. It passes the contact
 * point to BulletCollision and turns on its terrain destruction. Then it hides the bullet and
 * freezes it with its collider off, so it takes no further hits.
 */
using UnityEngine;

public class BulletBounce : MonoBehaviour {

    GameObject blastCircle;
    BlastRadiusTrigger blastCircleScript;

    BulletCollision bulletCollsion_Script;

    int bulletCount;

    ContactPoint2D[] contact_Point;
    bool flag;

    GameObject audioData;
    AudioData audioScript;


	// Use this for initialization
	void Start () {
        blastCircle = gameObject.transform.GetChild(0).gameObject;
        blastCircleScript = blastCircle.GetComponent<BlastRadiusTrigger>();
        bulletCollsion_Script = gameObject.GetComponent<BulletCollision>();
        // This stays false until a blast here sets it true, so BulletCollision does not act on the
        // bullet's earlier bounces.
        bulletCollsion_Script.executeBlast = false;

        audioData = GameObject.Find("AudioData");
        audioScript = audioData.GetComponent<AudioData>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        bulletCount++;

        // Keeps the post-bounce direction but resets the speed to 100, so bounces neither fade out
        // nor speed up.
        rigidbody2D.velocity = rigidbody2D.velocity.normalized * 100f ;
        // The fourth contact sets flag, so the player/enemy check below is skipped on that same
        // contact.
        if (bulletCount >= 4 && !flag)
        {
            print(bulletCount);
            bulletCollsion_Script.executeBlast = true;
            contact_Point = collision.contacts;
            BlastOnCollision();
            flag = true;
        }
        else
        {
            audioScript.BouceBallSound();
        }

        // A direct hit on a tank explodes at once, even before the fourth bounce, but only if no
        // blast has fired yet.
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy")
        {
            if (!flag)
            {
                bulletCollsion_Script.executeBlast = true;
                contact_Point = collision.contacts;
                BlastOnCollision();
                flag = true;
            }   
        }
    }

    void BlastOnCollision()
    {
        blastCircleScript.blastRadius = gameObject.GetComponent<BulletProperties>().bulletBlastRadius;
        blastCircleScript.blastMaxScore = gameObject.GetComponent<BulletProperties>().bulletMaxScore;
        bulletCollsion_Script.collisionPoint_Pos = contact_Point[0].point;
        bulletCollsion_Script.destroyTerrain = true;
        flag = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        blastCircle.transform.position = new Vector3(contact_Point[0].point.x, contact_Point[0].point.y, 267);
        // Freezing the body and disabling its collider stops more contacts, so no second blast can
        // fire.
        gameObject.rigidbody2D.isKinematic = true;
        gameObject.collider2D.enabled = false;
        audioScript.ExplosionSound(WeaponArragment.bulletIndex);
    }


}
