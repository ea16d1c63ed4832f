/*
 * Reads the save once in Awake into parallel arrays indexed by level-1: each level's unlocked flag
 * and its score string, empty when none.
 */
using UnityEngine;
using System.Linq;
using System.Xml.Linq;

[System.Serializable]
public class XMLStarterSeleccionNivel : MonoBehaviour {
	
	public bool[] niveles;
	public string[] scores;
	
	public void Awake () {
		
		XElement[] nivel = XMLManager.Leer().Root.Elements("nivel").ToArray();
		
		niveles = nivel.Select(n => (bool)n.Attribute("desbloqueado")).ToArray();
		scores = nivel.Select(n => (string)n.Attribute("score")).ToArray();
		
	}
	
}
