/*
 * Start loads the assets under the Resources "Sounds" path into a static dictionary keyed by name.
 * The static PlaySound overloads then play a clip by that name, either as a one-shot at the world
 * origin or looped on a given object's AudioSource.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour {
	
	private static Dictionary<string, AudioClip> sounds;
	
	// Use this for initialization
	void Start () {
		sounds = new Dictionary<string, AudioClip>();
		LoadSounds();
	}

	void LoadSounds () {
		UnityEngine.Object[] objects = Resources.LoadAll("Sounds");
		
		foreach(UnityEngine.Object obj in objects)
		{
			AudioClip audioclip =  (AudioClip) obj;
			
			
				// Adding a second asset with the same name throws, and an asset that is not an
				// AudioClip fails the cast.
				sounds.Add(audioclip.name, audioclip);	
			
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//one-time sound (left/right, yays, shute)
	public static void PlaySound(string name){
		if(UserInterface.soundEnabled){
			AudioSource.PlayClipAtPoint(sounds[name], Vector3.zero); 
		}
		
		
	}
	
	public static void PlaySound(string name, bool looped, Transform loop_obj){
		if(!looped)
			AudioSource.PlayClipAtPoint(sounds[name], Vector3.zero);
		else{
			AudioSource source = loop_obj.GetComponent<AudioSource>();
			source.clip = sounds[name];
			source.loop = true;
			source.Play();
		}
	}
	
}
