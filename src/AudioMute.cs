using UnityEngine;

/// <summary>
/// Holds the global mute flag that the sound and button scripts read.
/// </summary>
public class AudioMute : MonoBehaviour 
{
	public static bool audioMute = false; 


	void Start ()
	{
	}
	void Update ()
	{

	}

}
