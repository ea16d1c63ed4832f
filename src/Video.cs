/*
 * Component with an empty Start, so it adds no behavior.
 */
using UnityEngine;

[System.Serializable]
public class Video : MonoBehaviour {
	
	public void Start () {
		
	}
	
}
