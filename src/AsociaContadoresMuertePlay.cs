using UnityEngine;

/// <summary>
/// The counters of the results backdrop.
/// </summary>
[System.Serializable]
public class AsociaContadoresMuertePlay : MonoBehaviour {
	
	public Contador contadorMuerte;
	public Contador contadorPlay;
	public Contador totalScore;
	
}
