/*
 * Tracks the ball's contact in tocandoSuelo, stops its motion on request and plays its end sound
 * only while the sound setting globalData[2] is nonzero.
 */
using UnityEngine;

/// <summary>
/// The ball (tag Player).
/// </summary>
[System.Serializable]
public class PersonajePrincipal : MonoBehaviour {
	
	public bool tocandoSuelo;//Mientras toca un collider
	public bool muerto;
	public AudioClip sonidoFin;
	
	public void OnCollisionEnter (Collision collision) {
		
		tocandoSuelo = true;
		
	}
	
	public void OnCollisionStay (Collision collision) {
		
		tocandoSuelo = true;
		
	}
	
	public void OnCollisionExit (Collision collision) {
		
		// Any contact ending clears it; a remaining contact sets it again through OnCollisionStay.
		tocandoSuelo = false;
		
	}
	
	public void Parar () {
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
	}
	
	public void SonidoFinEscenario () {
		
		if (InputManager.globalData[2] != 0) audio.PlayOneShot(sonidoFin);
		
	}
	
}
