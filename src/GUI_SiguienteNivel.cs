/*
 * Level-select button: when a touch begins inside this object's GUITexture and the level's entry
 * in SeleccionEscenario.niveles is true, it activates the loading object, sets its z and loads
 * scene nivelEscenaInterno. Start takes the InputManager from the object that holds
 * scriptSeleccionEscenario, so that field must be assigned before Start runs. QuitarLoading
 * deactivates the loading object again and resets its z to 4. Lanzarte does the same load as a
 * touch on the first level, but with no touch or unlock check.
 */
using UnityEngine;
using System.Collections;//PARA COROUTINE
using System.Collections.Generic;//PARA LIST

[System.Serializable]
public class GUI_SiguienteNivel : MonoBehaviour {
	
	public int nivelEscenaInterno;
	
	public int nivel;
	
	public Texture cursorImage;
	
	private bool cursorImagenBool;
	
	private bool semaforo;
	
	public SeleccionEscenario scriptSeleccionEscenario;
	
	
	public GameObject loading;
	
	public InputManager input;
	public void Start () {
		
		input = scriptSeleccionEscenario.GetComponent(typeof(InputManager)) as InputManager;
		
	}
	
	public void Update () {
		
		// The button with nivel 1 needs numeroTouch above one; every other button needs it above
		// zero.
		if (input.numeroTouch > 1 && nivel == 1) {
						
			// niveles is zero-based, so nivel 1 reads niveles[0].
			if (input.inputPhase == InputPhase.Began && guiTexture.HitTest(input.posicionInicialTouch) && scriptSeleccionEscenario.niveles[nivel - 1]) {
				
				loading.active = true;
				
				int z = 5;
				
				Vector3 posicion = loading.transform.position;
				posicion.z = z;
				loading.transform.position = posicion;	
				
				Application.LoadLevel(nivelEscenaInterno);
			}
			
		} else if (input.numeroTouch > 0 && nivel != 1) {
			
			if (input.inputPhase == InputPhase.Began && guiTexture.HitTest(input.posicionInicialTouch) && scriptSeleccionEscenario.niveles[nivel - 1]) {
			
				loading.active = true;
				
				int z2 = 4;
				
				Vector3 posicion = loading.transform.position;
				posicion.z = z2;
				loading.transform.position = posicion;
			
				Application.LoadLevel(nivelEscenaInterno);
			}
				
		}
	}
	
	public void QuitarLoading() {
		
		loading.active = false;
				
		int z2 = 4;
				
		Vector3 posicion = loading.transform.position;
		posicion.z = z2;
		loading.transform.position = posicion;
		
	}
	
	public void Lanzarte() {
		
		loading.active = true;
				
		int z2 = 5;
				
		Vector3 posicion = loading.transform.position;
		posicion.z = z2;
		loading.transform.position = posicion;
	
		Application.LoadLevel(nivelEscenaInterno);
		
	}
	
}
