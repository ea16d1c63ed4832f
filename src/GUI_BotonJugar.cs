/*
 * Start button: when a touch ends whose starting point falls inside this object's GUITexture, it
 * activates the loading object and loads the scene with build index nivel.
 */
using UnityEngine;

[System.Serializable]
public class GUI_BotonJugar : MonoBehaviour {
	
	public int nivel = 3;
	
	public GUITexture texturaObjeto;
	
	public Texture texturaOver;
	public Texture texturaOut;
	
	public Texture cursorImage;
	public bool cursorImagenBool;
	
	public GameObject loading;
	
	public InputManager input;
	
	public void Update () {
		
		// The hit test uses the position where the touch began, not where it was released.
		if (input.inputPhase == InputPhase.Ended && guiTexture.HitTest(input.posicionInicialTouch)) {
			
			loading.active = true;
			
			Application.LoadLevel(nivel);
			
		}
		
	}
	
}
