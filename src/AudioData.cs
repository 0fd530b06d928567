/*
 * Plays sound effects through the attached audio source and skips each one while
 * AudioMute.audioMute is set. Explosion, shoot and bounce sounds play at once. Rock slide, digging
 * and click sounds are scheduled with Invoke after a short delay, and they share AudioFlag, so
 * only one delayed sound can be pending at a time.
 */
using UnityEngine;

public class AudioData : MonoBehaviour 
{
	public AudioClip[] Explosion;
	public AudioClip[] Shoot;
	public AudioClip rockSlide;
	public AudioClip BounceBall;
	public AudioClip Digging;
	public AudioClip Click;


	/// <summary>
	/// Set when a delayed sound is scheduled and cleared by its callback; delayed requests that
	/// arrive in between are dropped.
	/// </summary>
	private bool AudioFlag;

	//Initilization
	void Start ()
	{
	}

	//To Play Tank Blast Sound
	public void ExplosionSound(int Index)
	{
		// Index picks the clip from Explosion, so it must lie inside that array.
		if (!AudioMute.audioMute)
		audio.PlayOneShot (Explosion [Index]);
	}

	// To Play Tank Shooting Sound

	public void shootSound(int Index)
	{
		if (!AudioMute.audioMute)
		audio.PlayOneShot (Shoot [Index]);
	}

	//To Play Rock Fall
	public void RockSlideSound()
	{
		if (!AudioFlag) 
		{
			Invoke ("AudioDelay_Rock", 0.2f);
			AudioFlag = true;		
		}
	}	
	void AudioDelay_Rock()
	{
		if (!AudioMute.audioMute)
		{
				audio.PlayOneShot (rockSlide); 
		}
		AudioFlag = false; 
	}

	void AudioDelay_Digger()
	{
		if (!AudioMute.audioMute)
		{
			audio.PlayOneShot (Digging); 
		}
		AudioFlag = false; 
	}

	//Ball Bounce
	public void BouceBallSound()
	{
		if (!AudioMute.audioMute)
		audio.PlayOneShot (BounceBall, 1);
	}
	public void DiggingSound()
	{
		if (!AudioFlag) 
		{ 
			Invoke ("AudioDelay_Digger", 0.3f); 
			AudioFlag = true; 
		}
	}
	public void ClickSound()
	{
		if (!AudioFlag) 
		{ 
			Invoke ("AudioDelay_Click", 0.05f); 
			AudioFlag = true; 
		}
	}

	void AudioDelay_Click()
	{
		if (!AudioMute.audioMute)
		{
			audio.PlayOneShot (Click); 
		}
		AudioFlag = false; 
	}

}
