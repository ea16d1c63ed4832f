using UnityEngine;
using System.Collections;

/// <summary>
/// The tutorial holds the player's input while it runs. empieza starts its demonstration, which lasts
/// duracion seconds; when it is over, or Skip ends it, terminarInterno lets the finish button work, and
/// terminar ends the tutorial and hands input back to the player.
/// </summary>
[System.Serializable]
public class InputControlado : MonoBehaviour {
	
	public GameObject skip;
	public GameObject tutorialBotonSkip;
	public bool empieza;
	public bool terminarInterno;
	public bool terminar;
	public float duracion = 10;//Segundos de la demostracion
	
	private InputManager input;
	private float tiempoInicio = -1;
	
	public void Start () {
		
		input = GetComponent(typeof(InputManager)) as InputManager;
		
	}
	
	public void Update () {
		
		if (terminar) {
			input.controlado = false;
			enabled = false;
			return;
		}
		
		input.controlado = true;
		
		if (!empieza || terminarInterno) return;
		
		if (tiempoInicio < 0) tiempoInicio = Time.time;
		
		if (Time.time - tiempoInicio >= duracion) terminarInterno = true;
		
	}
	
	public IEnumerator Skip () {
		
		terminarInterno = true;
		yield break;
		
	}
	
}
