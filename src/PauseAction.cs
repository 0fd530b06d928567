/*
 * Toggles the pause state with Escape or the pause button, except after GameOver.gameOver. While
 * paused it sets Time.timeScale to 0 and moves pauseBG into view; on resume it restores 1 and
 * moves pauseBG up to y 500. flag records that the current state has already been applied, so
 * Update applies each change once.
 */
using UnityEngine;

public class PauseAction : MonoBehaviour {

    public static bool pause = false;
    GameObject pauseBG;
    bool flag;
    public Sprite[] sprites;

	// Use this for initialization
	void Start ()
    {
        print(flag);
        pauseBG = GameObject.Find("PauseBG");
        pause = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !GameOver.gameOver)
        {
            pause = !pause;
            // Clearing flag makes the two checks below apply the new state on this same frame.
            flag = false;
        }

        if(pause && !flag)
        {
            Time.timeScale = 0;
            pauseBG.transform.position = new Vector3(258.4f, 154.2f, 1);
            flag = true;
        }
        if(!pause && !flag)
        {
            Time.timeScale = 1;
            pauseBG.transform.position = new Vector3(258.4f, 500f, 1);
            flag = true;
        }
	}

    void OnMouseDown()
    {
        if (!GameOver.gameOver)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[1];
            flag = false;
        }
    }

    void OnMouseUp()
    {
        if (!GameOver.gameOver)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[0];
            // Pauses directly instead of toggling, so clicking the button while already paused
            // keeps the game paused.
            Time.timeScale = 0;
            pauseBG.transform.position = new Vector3(258.4f, 154.2f, 1);
            pause = true;
        }
    }

}
