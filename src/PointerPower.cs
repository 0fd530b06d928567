/*
 * Advances the tutorial pointer from the Power button to the Angle button. Pressing Power sets
 * TutorialEnd.SlidePower, which swaps this pointer for the power hand animation. RightClickPower
 * then sets SetAngle, which hides both and starts the angle pointer. Each step fires once through
 * its bool. Outside the Tutorials scene, SetAngle is already true from HUDControl.Start.
 */
using UnityEngine;

public class PointerPower : MonoBehaviour {

    public GameObject PowerHandAnim;
    public GameObject AnglePointerAnim;
    bool handShown;
    bool anglePointerShown;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.SlidePower && !handShown)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            PowerHandAnim.GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<Animator>().SetBool("PowerIdle", true);
            PowerHandAnim.GetComponent<Animator>().SetBool("PowerHandAnim", true);
            handShown = true;
        }
        if(TutorialEnd.SetAngle && !anglePointerShown)
        {
            PowerHandAnim.GetComponent<SpriteRenderer>().enabled = false;
            PowerHandAnim.GetComponent<Animator>().SetBool("PowerHandAnim", false);
            GetComponent<SpriteRenderer>().enabled = false;
            AnglePointerAnim.GetComponent<SpriteRenderer>().enabled = true;
            AnglePointerAnim.GetComponent<Animator>().SetBool("PointerMoveAngle",true);
            anglePointerShown = true;
        }

    }
}
