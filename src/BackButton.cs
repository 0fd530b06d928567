/*
 * Returns to MainMenu on Escape, or on any left-click release outside the Levels scene.
 */
using UnityEngine;

public class BackButton : MonoBehaviour 
{
	void Start ()
	{
	}

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{

			Application.LoadLevel ("MainMenu");
		} 
		else if(Input.GetMouseButtonUp(0))
		{
			if (!Application.loadedLevelName.Equals ("Levels"))
				Application.LoadLevel ("MainMenu");
		}
	}
}
