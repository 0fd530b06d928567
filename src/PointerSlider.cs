using UnityEngine;

/// <summary>
/// Hides the fire pointer once the player has fired during the tutorial.
/// </summary>
public class PointerSlider : MonoBehaviour {

    bool flag;
    bool flag_1;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(TutorialEnd.Fire && !flag)
        {
            flag = true;
        }
        // flag_1 keeps this from re-running every frame after the shot.
        if(TutorialEnd.SlideFire && !flag_1)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<Animator>().SetBool("PointerMoveFire", false);
            flag_1 = true;
        }
    }
}
