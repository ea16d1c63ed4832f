/*
 * Starts the AudioSource attached to this component's own game object when Play is called.
 */
using UnityEngine;

[System.Serializable]
public class AudioMalo : MonoBehaviour {
	
	public AudioMalo() {
	}
	
	public void Play () {
		gameObject.audio.Play();
	}
	
}
