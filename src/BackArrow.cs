/*
 * Returns to the MainMenu scene when a click on this object is released.
 */
using UnityEngine;

public class BackArrow : MonoBehaviour 
{
	void Start ()
	{

	}

	void OnMouseUp()
	{
		Application.LoadLevel ("MainMenu");
	}

}
