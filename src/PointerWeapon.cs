/*
 * Advances the tutorial pointer from the Weapon button to the Fire button. Pressing Weapon sets
 * TutorialEnd.SlideWeapon, which swaps this pointer for the weapon hand animation. When
 * TutorialEnd.Fire becomes true, it hides both and starts the fire pointer. Each step runs once
 * through its bool. In non-tutorial scenes, HUDControl.Start has already set Fire.
 */
using UnityEngine;

public class PointerWeapon : MonoBehaviour {

    public GameObject WeaponHandAnim;
    public GameObject FirePointerAnim;
    bool handShown;
    bool firePointerShown;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.SlideWeapon && !handShown)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            WeaponHandAnim.GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<Animator>().SetBool("PointerMoveWeapon", false);
            WeaponHandAnim.GetComponent<Animator>().SetBool("WeaponHandAnim", true);
            handShown = true;
        }
        if(TutorialEnd.Fire && !firePointerShown)
        {
            WeaponHandAnim.GetComponent<SpriteRenderer>().enabled = false;
            WeaponHandAnim.GetComponent<Animator>().SetBool("WeaponHandAnim", false);
            GetComponent<SpriteRenderer>().enabled = false;
            firePointerShown = true;
            FirePointerAnim.GetComponent<SpriteRenderer>().enabled = true;
            FirePointerAnim.GetComponent<Animator>().SetBool("PointerMoveFire", true);
        }
    }
}
