using UnityEngine;

/// <summary>
/// The pieces of a level: the one under placement, which moves and turns with the finger while the
/// wheel menu (MenuPosicionar) is open on it, and the placed ones. The piece under placement is
/// ultimoCreado in a creation and the menu's objetoModificar in a modification.
/// </summary>
[System.Serializable]
public class CrearPiezas_Iphone : MonoBehaviour {
	
	public InputManager input;
	public MenuPosicionar menuPosicionar;
	public CambiarCancion cambiarCancion;
	public AudioClip[] sonidos;
	
	public bool creandoPieza;
	public bool piezaColisionandoAlPonerla;
	public GameObject ultimoCreado;
	public Vector3 originalPosPiezaTrasladar = new Vector3(-1, -1, -1);
	public bool botonesOmitenCreandoPieza;
	public bool botonesOmitenModificandoPieza;
	public bool congelarMenuPorModificacion;
	public bool[] valoresBotonesGUI;//Uno por boton de la barra de piezas
	public UnityScript.Lang.Array objetosCreados = new UnityScript.Lang.Array();
	
	private Vector3 puntoAgarre;
	
	/// <summary>
	/// A press on a placed piece, while the wheel menu is closed, opens it on that piece to modify it.
	/// The placed pieces hold still until the modification ends.
	/// </summary>
	public void Update () {
		
		if (input.inputPhase != InputPhase.Began || creandoPieza || menuPosicionar.gameObject.active || input.objetoPulsado == null) return;
		
		ObjetosEscenario pieza = input.objetoPulsado.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario;
		
		if (pieza == null || !pieza.colocada) return;
		
		foreach (GameObject creado in objetosCreados) creado.rigidbody.isKinematic = true;
		foreach (Collider collider in pieza.GetComponentsInChildren(typeof(Collider))) collider.isTrigger = true;
		
		pieza.rigidbody.isKinematic = true;
		pieza.colocada = false;
		congelarMenuPorModificacion = true;
		
		menuPosicionar.modificacion = true;
		menuPosicionar.objetoModificar = pieza.gameObject;
		// This press is the modification's first, which moves the piece.
		menuPosicionar.numPulsadoInput = input.numeroTouch;
		menuPosicionar.transform.position = new Vector3(pieza.transform.position.x, pieza.transform.position.y, menuPosicionar.transform.position.z);
		menuPosicionar.gameObject.SetActiveRecursively(true);
		
	}
	
	/// <summary>
	/// Moves the piece under placement with the finger; the first call after originalPosPiezaTrasladar
	/// is reset to (-1,-1,-1) takes the grab point. The wheel menu stays centred on the piece.
	/// </summary>
	public void TrasladarPieza () {
		
		GameObject pieza = PiezaEnColocacion();
		Vector3 dedo = input.LanzarRayoScreenToWorld(input.posicionActualTouch);
		
		if (originalPosPiezaTrasladar == new Vector3(-1, -1, -1)) {
			originalPosPiezaTrasladar = pieza.transform.position;
			puntoAgarre = dedo;
		}
		
		pieza.transform.position = originalPosPiezaTrasladar + dedo - puntoAgarre;
		menuPosicionar.transform.position = new Vector3(pieza.transform.position.x, pieza.transform.position.y, menuPosicionar.transform.position.z);
		
	}
	
	/// <summary>
	/// Turns the piece under placement about z by the angle the finger swept around it since the last frame.
	/// </summary>
	public void RotarPieza () {
		
		GameObject pieza = PiezaEnColocacion();
		Vector3 antes = Camera.main.ScreenToWorldPoint(input.posicionActualAnteriorTouch) - pieza.transform.position;
		Vector3 ahora = Camera.main.ScreenToWorldPoint(input.posicionActualTouch) - pieza.transform.position;
		
		float angulo = (Mathf.Atan2(ahora.y, ahora.x) - Mathf.Atan2(antes.y, antes.x)) * Mathf.Rad2Deg;
		pieza.transform.rotation = Quaternion.Euler(0, 0, angulo) * pieza.transform.rotation;
		
	}
	
	/// <summary>
	/// The created piece turns solid and falls, and joins the placed pieces.
	/// </summary>
	public void DejarCaerLaPieza () {
		
		foreach (Collider collider in ultimoCreado.GetComponentsInChildren(typeof(Collider))) collider.isTrigger = false;
		
		ultimoCreado.rigidbody.isKinematic = false;
		ultimoCreado.rigidbody.useGravity = true;
		(ultimoCreado.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario).colocada = true;
		
		objetosCreados.Add(ultimoCreado);
		
	}
	
	/// <summary>
	/// Whether a bar button from index n on is selected.
	/// </summary>
	public bool SeleccionadoCualquierBotonBarra (int n) {
		
		for (int i = n; i < valoresBotonesGUI.Length; i++) if (valoresBotonesGUI[i]) return true;
		
		return false;
		
	}
	
	private GameObject PiezaEnColocacion () {
		
		return menuPosicionar.modificacion ? menuPosicionar.objetoModificar : ultimoCreado;
		
	}
	
}
