/*
 * Keeps one background music object alive across scene loads and mutes it whenever sound is muted
 * or the game is paused.
 */
using UnityEngine;

public class BGAudio : MonoBehaviour 
{
	public static BGAudio Instance = null;
	public static bool ObjectContinue;

	void Start ()
	{
		if (AudioMute.audioMute)
		{
			gameObject.GetComponent<AudioSource> ().mute = true;
		}
		else
		{
			gameObject.GetComponent<AudioSource>().mute = false;
		}

		// A copy loaded by a later scene finds Instance already set and destroys itself, so the
		// music keeps playing without restarting.
		if(Instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			ObjectContinue = true;
			Instance = this;
			audio.Play();
		}
	}
	
	void Update ()
	{		

		if(AudioMute.audioMute ||PauseAction.pause)
		{
			gameObject.GetComponent<AudioSource>().mute = true;
		}

		else if(!AudioMute.audioMute || !PauseAction.pause)
		{
			gameObject.GetComponent<AudioSource>().mute = false;
		}
	}
}
