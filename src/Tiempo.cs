using UnityEngine;

[System.Serializable]
public class Tiempo : MonoBehaviour {
	
	public bool parar;
	
	public float tiempo;//Segundos de juego en el nivel
	
	public void Update () {
		
		// While parar is set the time holds its value.
		if (!parar) tiempo += Time.deltaTime;
		
	}
	
}
