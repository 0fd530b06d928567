using UnityEngine;

/// <summary>
/// Tutorial step for weapon choice: shows the hand animation, then hands off to the fire pointer.
/// </summary>
public class PointerWeapon : MonoBehaviour {

    public GameObject WeaponHandAnim;
    public GameObject FirePointerAnim;
    /// <summary>
    /// Each flag makes its step run once, since the tutorial statics stay true.
    /// </summary>
    bool flag;
    bool flag_1;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.SlideWeapon && !flag)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            WeaponHandAnim.GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<Animator>().SetBool("PointerMoveWeapon", false);
            WeaponHandAnim.GetComponent<Animator>().SetBool("WeaponHandAnim", true);
            flag = true;
        }
        if(TutorialEnd.Fire && !flag_1)
        {
            WeaponHandAnim.GetComponent<SpriteRenderer>().enabled = false;
            WeaponHandAnim.GetComponent<Animator>().SetBool("WeaponHandAnim", false);
            GetComponent<SpriteRenderer>().enabled = false;
            flag_1 = true;
            FirePointerAnim.GetComponent<SpriteRenderer>().enabled = true;
            FirePointerAnim.GetComponent<Animator>().SetBool("PointerMoveFire", true);
        }
    }
}
