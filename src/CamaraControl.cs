using UnityEngine;

[System.Serializable]
public class CamaraControl : MonoBehaviour {
	
	public bool congelarArrastrarCamara;
	
	private InputManager input;
	
	public void Start () {
		
		input = GameObject.Find("_Juego").GetComponent(typeof(InputManager)) as InputManager;
		
	}
	
	/// <summary>
	/// A press that began on no collider drags the camera with the finger, unless it is frozen.
	/// </summary>
	public void Update () {
		
		if (congelarArrastrarCamara || !input.pulsado || input.objetoPulsado != null || input.inputPhase != InputPhase.Moved) return;
		
		float unidadesPorPixel = 2 * camera.orthographicSize / Screen.height;
		
		transform.position = transform.position - (Vector3)input.deltaPosition * unidadesPorPixel;
		
	}
	
}
