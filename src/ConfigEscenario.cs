using UnityEngine;

/// <summary>
/// The level's values, as the scene sets them.
/// </summary>
[System.Serializable]
public class ConfigEscenario : MonoBehaviour {
	
	public static int mordiguitosSalvados;
	
	public Tiempo scriptTimer;
	public int numNivelActual;
	public float score;
	public int scoreASumar;
	public bool resumenScore;
	public int numVecesMuerto;
	public int numVecesPlay = 1;
	public bool noSumarScore;
	public bool nivelPasado;
	
}
