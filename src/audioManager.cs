/*
 * Keeps static references to a main and a child AudioSource, set in Awake, where the scene name
 * picks the starting clip. Static methods then load clips from Resources under "Audio/" and play
 * or mute them.
 */
using UnityEngine;

public class audioManager : MonoBehaviour 
{
	static private AudioSource audioSource; 
	static private AudioSource childaudiosource;
	
	// Use this for initialization
	void Awake () {
		audioSource = GetComponent <AudioSource> ();
		
		if(Application.loadedLevelName =="menu") AudioClipChanger ("Menu_Music");
		else if(Application.loadedLevelName =="game") AudioClipChanger ("Ingame_BGmusic01"); 
		
		childaudiosource = GetComponentInChildren <AudioSource>();
	}
	
	public static void AudioClipChanger(string clip)
	{
		if(audioSource != null)
		{
			audioSource.clip = Resources.Load ("Audio/"+clip) as AudioClip;	
		
			// The delay argument counts samples, so 44100 starts playback after about one second.
			audioSource.Play (44100);
		}
	}

	public static void AudioClipChangerofChild(string clip)
	{
		if(audioSource != null)
		{
			childaudiosource.clip = Resources.Load ("Audio/"+clip) as AudioClip;	
		
			childaudiosource.Play (44100);
		}
	}

	public static void Mute(bool decision)
	{
		audioSource.mute = decision;
		childaudiosource.mute =decision;
	}

	public static void Muteparent(bool decision)
	{
		audioSource.mute = decision;
	}
}
