/*
 * Level button that starts an intro: a touch that begins inside its GUITexture on an unlocked
 * level activates the loading object and sets cargar. While cargar is true, Update starts Cargar;
 * after 0.1 seconds it plays audioClip once on the main camera, activates intro with the
 * comicInicio texture and destroys this component.
 */
using UnityEngine;
using System.Collections;//PARA COROUTINE
using System.Collections.Generic;//PARA LIST

[System.Serializable]
public class GUI_SiguienteNivel1 : MonoBehaviour {
	
	public int nivelEscenaInterno;
	
	public int nivel;
	
	public Texture cursorImage;
	
	private bool cursorImagenBool;
	
	private bool semaforo;
	
	public SeleccionEscenario scriptSeleccionEscenario;
	
	public GameObject loading;
	
	public GameObject intro;
	
	public InputManager input;
	
	public AudioClip audioClip;
	
	public bool cargar;
	
	public void Start () {
		
		input = scriptSeleccionEscenario.GetComponent(typeof(InputManager)) as InputManager;
		
	}
	
	public void Update () {
		
		if (input.inputPhase == InputPhase.Began && guiTexture.HitTest(input.posicionInicialTouch) && scriptSeleccionEscenario.niveles[nivel - 1]) {
			
			loading.active = true;
			
			int z = 5;
			
			Vector3 posicion = loading.transform.position;
			posicion.z = z;
			loading.transform.position = posicion;	
			
			cargar = true;
			
		}
		
		// cargar is never cleared, so a new Cargar coroutine starts every frame until the
		// component is destroyed.
		if (cargar) StartCoroutine(Cargar());
		
	}
	
	private IEnumerator Cargar() {
		
		yield return new WaitForSeconds(0.1f);
		
		Camera.main.audio.Pause();
				
		Camera.main.audio.clip = audioClip;
				
		Camera.main.audio.loop = false;
				
		Camera.main.audio.Play();
			
		intro.active = true;
		
		intro.guiTexture.texture = Resources.Load("comicInicio") as Texture;
		
		Destroy(this);
		
	}
	
}
