/*
 * On a level button, press and release swap between sprite[1] and sprite[0]; 0.2 seconds after
 * release, the chosen backgrounds are copied to static fields and GameScene loads.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public Texture2D Hill_BG;
	public Sprite BG;
	public static Texture2D Hill;
	public static Sprite BGImage;
		
	public Sprite[] sprite;

	// Use this for initialization
	void Start () {
	
	}


	void OnMouseDown () {
		this.GetComponent<SpriteRenderer>().sprite = sprite[1];
	}


	void OnMouseUp () {
		this.GetComponent<SpriteRenderer>().sprite = sprite[0];
		Invoke("LoadScene",0.2f);
	}

	void LoadScene(){
		Hill = Hill_BG;
		BGImage = BG;
		Application.LoadLevel ("GameScene");
	}
}
