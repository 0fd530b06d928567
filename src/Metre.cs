using UnityEngine;

public class Metre : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		print ("Upf=date");
	}

	void OnMouseDrag(){
		print ("Mtre");
		// Stays true only while the pointer drags this collider.
		MeterNeddle.flag = true;
	}

	void OnMouseUp(){
		MeterNeddle.flag = false;
	}
}
