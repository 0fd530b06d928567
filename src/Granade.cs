/*
 * Delays a blast: the first 2D collision starts a two-second timer, then sets executeBlast on this
 * object's BulletCollision component to true, which Start clears first.
 */
using UnityEngine;

public class Granade : MonoBehaviour
{
    
    // Start is called before the first frame update

    GameObject blastCircle;
    BlastRadiusTrigger blastCircleScript;
    BulletCollision bulletCollsion_Script;
    int bulletCount = 0;
    ContactPoint2D[] contact_Point;

    /// <summary>
    /// Set on the first collision and never reset, so later contacts don't schedule another
    /// countdown.
    /// </summary>
    bool flag = false;
    void Start()
    {
        blastCircle = gameObject.transform.GetChild(0).gameObject;
        blastCircleScript = blastCircle.GetComponent<BlastRadiusTrigger>();
        bulletCollsion_Script = gameObject.GetComponent<BulletCollision>();
        bulletCollsion_Script.executeBlast = false; 
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!flag)
        {
            print("EnterColision");
            // Invoke finds CountDown by its name string, so renaming that method breaks this call.
            Invoke("CountDown", 2);
            flag = true;
        }
    }
    private void CountDown()
    {
        print("Blast");
        bulletCollsion_Script.executeBlast = true;
    }
 
}
