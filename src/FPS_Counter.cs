/*
 * Each frame shows the reciprocal of the last frame's duration in the label; a deltaTime of 0.02
 * displays "FPS =50".
 */
using UnityEngine;

[System.Serializable]
public class FPS_Counter : MonoBehaviour {
	
	public GUIText label;
	
	public void Update () {
		label.text = "FPS =" + 1 / Time.deltaTime;
	}
	
}
