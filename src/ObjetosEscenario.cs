using UnityEngine;

[System.Serializable]
public class ObjetosEscenario : MonoBehaviour {
	
	public bool colocada;
	
	private CrearPiezas_Iphone juego;
	private bool tocando;
	private bool bloqueado;
	private Color colorOriginal;
	private Color colorColision = new Color(1, 0.3f, 0.3f, 1);
	
	public void Start () {
		
		juego = GameObject.Find("_Juego").GetComponent(typeof(CrearPiezas_Iphone)) as CrearPiezas_Iphone;
		colorOriginal = renderer.material.color;
		
	}
	
	/// <summary>
	/// While the piece is under placement (not colocada) it tells, from the last physics step, whether
	/// it overlaps another collider, and shows it in the collision tint unless its material is locked.
	/// </summary>
	public void FixedUpdate () {
		
		if (colocada) return;
		
		juego.piezaColisionandoAlPonerla = tocando;
		
		if (!bloqueado) renderer.material.color = tocando ? colorColision : colorOriginal;
		
		tocando = false;
		
	}
	
	public void OnTriggerEnter (Collider otro) {
		
		tocando = true;
		
	}
	
	public void OnTriggerStay (Collider otro) {
		
		tocando = true;
		
	}
	
	public void BloquearMaterialSinColision () {
		
		bloqueado = true;
		renderer.material.color = colorOriginal;
		
	}
	
	public void DesbloquearMaterialColision () {
		
		bloqueado = false;
		
	}
	
}
