using UnityEngine;

/// <summary>
/// Hides the fire pointer once the player has fired during the tutorial.
/// </summary>
public class PointerSlider : MonoBehaviour {

    bool fireUnlocked;
    bool pointerHidden;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.Fire && !fireUnlocked)
        {
            fireUnlocked = true;
        }
        // pointerHidden keeps this from re-running every frame after the shot.
        if(TutorialEnd.SlideFire && !pointerHidden)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<Animator>().SetBool("PointerMoveFire", false);
            pointerHidden = true;
        }
    }
}
