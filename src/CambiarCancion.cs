using UnityEngine;

[System.Serializable]
public class CambiarCancion : MonoBehaviour {
	
	public AudioSource audioReproductor;//La de la escena
	public AudioClip audioReproductorFinal;//La de la escena final
	public float numEspera = 6.64f;//Tiempo antes de reloopear la cancion final
	public bool hecho;//Para que solo se reloopea una vez
	public AudioSource audioReproductorEfectos;
	
	private InputManager input;
	
	/// <summary>
	/// With music off, the intro song is stopped and the switch is marked done so it never starts.
	/// </summary>
	public void Awake () {
		
		input = GameObject.Find("_Juego").GetComponent(typeof(InputManager)) as InputManager;
		
		if (InputManager.globalData[2] == 0) {
			Camera.main.audio.Stop();
			hecho = true;
		}
		
	}
	
	public void FixedUpdate () {
		
		// Switches to the looping final song once playback passes numEspera or stops on its own.
		if (audioReproductor.time >= numEspera || !audioReproductor.isPlaying) {
			
			if (!hecho) {

				audioReproductor.Stop();
				audioReproductor.clip = audioReproductorFinal;
				audioReproductor.Play();
				audioReproductor.loop = true;
				
				hecho = true;
				
			}
			
		}
		
	}
	
}
