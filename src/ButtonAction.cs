/*
 * Drives a menu or pause button whose action is chosen by its GameObject tag. Pressing shows
 * sprites[1], and releasing restores sprites[0] before the action runs: loading a scene, toggling
 * the global mute, changing the pause state or opening a store page. The Music button instead
 * shows sprites[1] while muted and sprites[0] otherwise, and Update refreshes this every frame.
 * Retry and Resume move the PauseBG object, found at Start, to a fixed position.
 */
using UnityEngine;

public class ButtonAction : MonoBehaviour 
{
	public Sprite[] sprites;
	

	GameObject pauseBG;

	public Texture2D defaultHill;
	public Sprite defaultBG;

	void Start ()
	{
		pauseBG = GameObject.Find ("PauseBG");


	}

	void OnMouseDown()
	{
		// sprites needs at least two entries: index 1 for the pressed or muted look, index 0 for
		// the normal look.
		gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [1];
	}

	void Update()
	{
		if(AudioMute.audioMute)
		{
			if(gameObject.tag == "Music")
			{
				gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [1];
			}
		}
		else
		{
			if(gameObject.tag == "Music")
			{
				gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			}
		}
	}

	void OnMouseUp()
	{

		// Resets time to normal speed before any branch runs, so a scene loaded below does not
		// start with a changed timeScale.
		Time.timeScale = 1;

		if(gameObject.tag == "About")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			Application.LoadLevel("About");
		}
		else if(gameObject.tag == "Play")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			Application.LoadLevel("Levels");		
		}
		else if(gameObject.tag == "Help")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			Application.LoadLevel("Help");	
		}
		else if(gameObject.tag == "Music")
		{
			// Flips the shared mute flag that AudioData and BGAudio read.
			AudioMute.audioMute = ! AudioMute.audioMute;

			if(AudioMute.audioMute)
			{
				gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [1];
			}
			else
			{
				gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			}
		}
		else if(gameObject.tag == "Home")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			PauseAction.pause = false;
			Application.LoadLevel(Application.loadedLevel);
			Application.LoadLevel("MainMenu");
		}
		else if(gameObject.tag == "Retry")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			pauseBG.transform.position = new Vector3(258.4f,500f,1);
			PauseAction.pause = !PauseAction.pause;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(gameObject.tag == "Resume")
		{

			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			pauseBG.transform.position = new Vector3(258.4f,500f,1);
			PauseAction.pause = !PauseAction.pause;
		}
		else if(gameObject.tag == "Tutorial")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			// Sets the LevelSelection hill texture and background to the defaults before the
			// Tutorials scene loads.
			LevelSelection.Hill = defaultHill;
			LevelSelection.BGImage = defaultBG;
			Application.LoadLevel("Tutorials");
		}

		else if(gameObject.tag == "RateUs")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.belredor.tinytanker");
		}

		else if(gameObject.tag == "MoreGames")
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = sprites [0];
			Application.OpenURL("https://play.google.com/store/search?q=%22bralaza%20private%22&c=apps");
		}
	}
}
