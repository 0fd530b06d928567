/*
 * Moves the power knob along a horizontal bar between world x 1385 and 1623 and reports the power
 * as a percentage. While executeScript is set, each frame takes the pointer's x movement since the
 * last frame during a drag on the knob. On the player's turn, Scroller applies that movement and
 * derives the ratio. ScrollerAI places the knob directly from a percentage for the enemy.
 * PowerText.Power shows whichever side's ratio matches the current turn.
 */
using UnityEngine;

public class PowerSlider : MonoBehaviour
{

    public Camera cameraSprite;
    Vector3 MousePos;
    float ScaleFactor;

    float barLenght;
    float startPos_X = 1385;
    float endPos_X = 1623;

    public float ratioToOnePercent_Player;
    public float ratioToOnePercent_Enemy;

    public static bool executeScript = false;
    public GameObject Red;
    Vector3 prevPos;


    Vector3 currentPos_Scroller;
    float delta_X;
    float prevPosition_X;
    GameObject audioData;
    AudioData audioScript;
    bool flag;
    
	// Use this for initialization
	void Start ()
    {
        // 1623 - 1385 gives a bar length of 238 world units.
        barLenght = endPos_X - startPos_X;
        prevPos = MousePos;
        executeScript = false;
        prevPosition_X = transform.position.x;
        audioData = GameObject.Find("AudioData");
        audioScript = audioData.GetComponent<AudioData>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(executeScript)
        {
            CalculateDelta();
            if(PlayerTankScript.playerTurn)
            {
                Scroller();
            }
        }
    }

    void CalculateDelta()
    {
        if (Input.GetMouseButton(0) && flag)
        {
            prevPos = MousePos;
            MousePos = Input.mousePosition;
            MousePos = new Vector3(MousePos.x, MousePos.y, 1);
            MousePos = cameraSprite.ScreenToWorldPoint(MousePos);
            delta_X = MousePos.x - prevPos.x;
            // Any horizontal movement at all plays a click.
            if (delta_X > 0 || delta_X < 0)
            {
                audioScript.ClickSound();
            }
        }
        else
        {
            delta_X = 0;
        }
        if (PlayerTankScript.playerTurn)
        {
            PowerText.Power = Mathf.RoundToInt(ratioToOnePercent_Player * 100);
        }
        else
        {
            PowerText.Power = Mathf.RoundToInt(ratioToOnePercent_Enemy * 100);
        }
    }

    public void Scroller()
    {
        // Restores the last in-range x first, so a step past either end is dropped rather than
        // clamped.
        transform.position = new Vector3(prevPosition_X, transform.position.y, transform.position.z);
        currentPos_Scroller = new Vector3(transform.position.x + delta_X, 0, 267);
        if (currentPos_Scroller.x >= startPos_X && currentPos_Scroller.x <= endPos_X)
        {
            transform.position = new Vector3(currentPos_Scroller.x, transform.position.y, 267);
            // Example: x 1504 gives (1504 - 1385) / 238 = 0.5, shown as power 50 and drawn as a
            // half-width Red bar.
            ratioToOnePercent_Player = (transform.position.x - startPos_X) / barLenght;
            Red.transform.localScale = new Vector3(ratioToOnePercent_Player, 0.8f, 1);
        }
        else
        {
            delta_X = 0;
        }
        prevPosition_X = transform.position.x;
    }

    /// <summary>
    /// Takes a value from 0 to 100. For example, 75 places the knob at 0.75 * 238 + 1385 = 1563.5.
    /// </summary>
    public void ScrollerAI(float ratioToHundered)
    {
        ratioToOnePercent_Enemy = ratioToHundered / 100;
        transform.position = new Vector3(ratioToOnePercent_Enemy * barLenght + startPos_X, transform.position.y, 1);
        Red.transform.localScale = new Vector3(ratioToOnePercent_Enemy, 0.8f, 1);
    }
	void OnMouseDrag()
	{
        
		flag = true;
	}
	void OnMouseUp()
	{
		flag = false;
	}
    
}
