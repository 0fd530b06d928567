using UnityEngine;

/// <summary>
/// Places the aiming dots along a projectile arc from the tank's barrel angle and current power.
/// </summary>
public class PathTrajectry : MonoBehaviour
{
    public GameObject Player;
    public PlayerTankScript playerScript;
    Vector3 InitPos;
    public GameObject[] Dots;

    /// <summary>
    /// g is in world units per second squared and sets how steeply the preview arc drops.
    /// </summary>
    float Theta = 45, Velocity = 0.5f, g = 150;

    // Use this for initialization
    void Start ()
    {
        playerScript = Player.GetComponent<PlayerTankScript>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        //tan * x - (g * x * x) / (2 * Velocity2 *cos * cos)
        Dots[0].transform.position = Player.transform.position + Player.transform.right * 20;
        // Dot 0 sits 20 units along the barrel and is the arc's origin; other dots keep their x
        // and only get a new y.
        InitPos = Dots[0].transform.position;
        Theta = Player.transform.eulerAngles.z;
        Theta = Theta * Mathf.Deg2Rad;
        Velocity = playerScript.PowerMultiplier * playerScript.Power_Value;
        // A zero speed would divide by zero below, so it falls back to 0.5.
        if(Velocity == 0)
        {
            Velocity = 0.5f;
        }
        for(int i=0; i<Dots.Length; i++)
        {
            
            try
            {
                float x = Dots[i].transform.position.x - InitPos.x;
                // Parabola y = x·tanθ − g·x² / (2v²cos²θ), measured from InitPos.
                float y = InitPos.y + (x * Mathf.Tan(Theta) - g * x * x / (2 * Velocity * Mathf.Cos(Theta) * Velocity * Mathf.Cos(Theta)));
                Dots[i].transform.position = new Vector3(Dots[i].transform.position.x, y, Dots[i].transform.position.z);
            }
            catch(System.Exception e){}
           
        }
	}
}
