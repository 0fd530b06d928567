/*
 * Advances the tutorial pointer from the Angle button to the Weapon button. When
 * TutorialEnd.SlideAngle is set by pressing Angle, it hides this pointer and starts the hand
 * animation. When SetWeapon is set, it hides both and starts the weapon pointer. Each step runs
 * once through its bool. Outside the Tutorials scene, HUDControl sets SetWeapon at Start, so the
 * second step runs at once.
 */
using UnityEngine;

public class PointerAngle : MonoBehaviour {

    public GameObject AngleHandAnim;
    public GameObject WeaponPointerAnim;
    bool handShown;
    bool weaponPointerShown;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.SlideAngle && !handShown)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            AngleHandAnim.GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<Animator>().SetBool("PointerMoveAngle",false);
            AngleHandAnim.GetComponent<Animator>().SetBool("AngleHandAnim",true);
            handShown = true;
        }
        if(TutorialEnd.SetWeapon && !weaponPointerShown)
        {
            print("SetWeapon");
            AngleHandAnim.GetComponent<SpriteRenderer>().enabled = false;
            AngleHandAnim.GetComponent<Animator>().SetBool("AngleHandAnim", false);
            GetComponent<SpriteRenderer>().enabled = false;
            weaponPointerShown = true;
            WeaponPointerAnim.GetComponent<SpriteRenderer>().enabled = true;
            WeaponPointerAnim.GetComponent<Animator>().SetBool("PointerMoveWeapon", true);
        }

    }
}
