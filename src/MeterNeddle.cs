/*
 * Turns the angle needle toward the mouse pointer and publishes its rotation. The needle follows
 * the pointer only while HUDControl has set executeScript, a drag on this object has set flag, and
 * the left button is held. Each frame its z rotation, truncated to whole degrees, goes to
 * AngleText.Angle.
 */
using UnityEngine;

public class MeterNeddle : MonoBehaviour
{

	public Camera cameraSprite;
	Vector3 MousePos;
	Vector3 AngleVector;
	public static bool executeScript = false;
	float CalculatedAngle;
	public static bool flag;
    GameObject audioData;
    AudioData audioScript;


	void Start ()
	{
        audioData = GameObject.Find("AudioData");
        audioScript = audioData.GetComponent<AudioData>();
	}

	void Update ()
	{
		if (executeScript && flag && Input.GetMouseButton (0)) {
			
			CalculateAngleVector ();
		}
		AngleText.Angle = (int)transform.eulerAngles.z;
		
	}

	void CalculateAngleVector ()
	{

		MousePos = Input.mousePosition;
		// A z of 300 is the distance in front of cameraSprite at which the screen point is
		// projected into the world.
		MousePos = new Vector3 (MousePos.x, MousePos.y, 300);
		MousePos = cameraSprite.ScreenToWorldPoint (MousePos);
		AngleVector = MousePos - this.transform.position;
        // The click plays only when the pointer direction differs from where the needle already
        // points.
        if(AngleVector.normalized != transform.right.normalized)
        {
            audioScript.ClickSound();
        }
		this.transform.right = AngleVector;
	}

	void OnMouseDrag ()
	{
		flag = true;
	}

	void OnMouseUp ()
	{
		flag = false;
	}
}
