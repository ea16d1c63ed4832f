using UnityEngine;

[System.Serializable]
public class camaelastica : MonoBehaviour
{
	public float retroceso;
	public float salto = 700;
	public bool animando;
	
	private Vector3 scalaInicial;
	private Vector3 scalaFinal = new Vector3(2,1.4f,0);
	private float timeInicial;
	
	private bool inversa; //para que se comprima y desconprima
	
	// Use this for initialization
	public void Start ()
	{
		scalaInicial = transform.localScale; //cuando el cilindro de eslastica empieza a estar fijo, esta es su punto de partida
		// Keep the starting depth, because scalaFinal.z is 0 and would otherwise flatten the
		// spring.
		scalaFinal.z = scalaInicial.z;
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Player") //la fuerza solo sobre la bola, no sobre las paredes u otros
		{
			collision.gameObject.rigidbody.AddForce(retroceso, salto, 0);
			animando = true;
			timeInicial = Time.time; //el tiempo en el mismo momento de la colision
		}
	}
	
	public void FixedUpdate()
	{
		if(animando)AnimarMuelle();
	}
	
	public void AnimarMuelle()
	{
		//animando estiramiento
		if(!inversa) transform.localScale = Vector3.Lerp(scalaInicial, scalaFinal, (Time.time - timeInicial) * 4); //funcion que devuelve un vect entre uno y otro dep de tiempoinicial y final
		else transform.localScale = Vector3.Lerp(scalaFinal, scalaInicial, (Time.time - timeInicial) * 4);
		
		// Each half lasts 0.25 s because time is scaled by 4; Lerp clamps past 1, so the end shape
		// holds.
		if((Time.time - timeInicial) * 4 >= 1) //llega al 1
		{
			if(inversa)
			{
				animando = false;
				inversa = false;
			}
			else
			{
				inversa = true; //se hace la animacion inversa y al diferir, el tiempo desde que se llega al final es otro
				// Restart the clock so the relaxing half begins from zero.
				timeInicial = Time.time;
			}
		}
		
	}
}
