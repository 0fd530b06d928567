using UnityEngine;

public class Splase : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Shows the splash for 2 seconds before opening the main menu.
		Invoke("LoadScene",2f);
	}

	void LoadScene()
	{
		Application.LoadLevel("MainMenu");
	}
}
