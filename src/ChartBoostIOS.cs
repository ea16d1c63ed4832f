/*
 * Component that only stores a private int and a public InputManager reference, and defines no
 * methods.
 */
using UnityEngine;

[System.Serializable]
public class ChartBoostIOS : MonoBehaviour {
	
	private int plataforma;
	
	public InputManager input;
	
}
