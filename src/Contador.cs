using UnityEngine;

/// <summary>
/// A number of the results backdrop, shown on its GUIText.
/// </summary>
[System.Serializable]
public class Contador : MonoBehaviour {
	
	public void ScoreMuertePlay (int numero) {
		
		guiText.text = numero.ToString();
		
	}
	
	public void TotalScore (int numero) {
		
		guiText.text = numero.ToString();
		
	}
	
}
