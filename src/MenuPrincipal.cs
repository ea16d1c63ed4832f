using UnityEngine;

[System.Serializable]
public class MenuPrincipal : MonoBehaviour {
	
	public UIToolkit atlasToolkit;
	
	public MenuSeleccion menuSeleccion;
	
	public bool iphone3gs;
	
	public int dividir = 1;
	
	public string idiomaPrefijo = "en";
	
	private UIButton botonJugar;
	
	/// <summary>
	/// Runs before MenuSeleccion.Start, which reads the screen and language values.
	/// </summary>
	public void Awake () {
		
		// A 480x320 screen uses the art at half size.
		iphone3gs = Screen.width == 480 && Screen.height == 320;
		dividir = iphone3gs ? 2 : 1;
		
		// The same codes as IdiomaRuta; any other language is English.
		switch (Application.systemLanguage) {
			case SystemLanguage.Spanish: idiomaPrefijo = "es"; break;
			case SystemLanguage.French: idiomaPrefijo = "fr"; break;
			case SystemLanguage.German: idiomaPrefijo = "de"; break;
			case SystemLanguage.Portuguese: idiomaPrefijo = "pt"; break;
			case SystemLanguage.Russian: idiomaPrefijo = "ru"; break;
			case SystemLanguage.Chinese: idiomaPrefijo = "ch"; break;
			case SystemLanguage.Korean: idiomaPrefijo = "kr"; break;
			case SystemLanguage.Italian: idiomaPrefijo = "it"; break;
			case SystemLanguage.Japanese: idiomaPrefijo = "jp"; break;
			default: idiomaPrefijo = "en"; break;
		}
		
		// Back from a level (MenuSeleccion.CargarNivel sets globalData[1] to 2) the selection opens at
		// the page it left; otherwise it waits for the play button.
		if (InputManager.globalData[1] == 2) menuSeleccion.paginaActual = InputManager.globalData[0];
		else menuSeleccion.enabled = false;
		
	}
	
	public void Start () {
		
		if (InputManager.globalData[1] != 2) MostrarMenuPrincipal();
		
	}
	
	public void MostrarMenuPrincipal () {
		
		if (botonJugar == null) {
			
			botonJugar = UIButton.create(atlasToolkit, "jugar.png", "jugar.png", 0, 0, 20);
			if (iphone3gs) botonJugar.scale = new Vector2(0.5f, 0.5f);
			botonJugar.positionCenter();
			botonJugar.onTouchDown += sender => OnBotonJugar();
			
		}
		
		botonJugar.hidden = false;
		
	}
	
	public void OnBotonJugar () {
		
		botonJugar.hidden = true;
		
		// The first time, MenuSeleccion builds its pages in Start once it is enabled; after that its
		// pages are shown again.
		if (menuSeleccion.paginas != null) menuSeleccion.StartCoroutine(menuSeleccion.MostrarMenuSeleccion());
		
		menuSeleccion.enabled = true;
		
	}
	
}
