using UnityEngine;

public class M2F : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Opens the Splash scene two seconds after this object starts.
		Invoke ("LoadScene" , 2);
	}

	void LoadScene(){
		Application.LoadLevel("Splash");
	}
}
