using UnityEngine;
using System.Linq;

[System.Serializable]
public class XMLStarterMenuPrincipal : MonoBehaviour {
	
	public string[] settings;
	
	public void Awake () {
		
		settings = XMLManager.Leer().Root.Elements("setting").Select(s => s.Value).ToArray();
		
		// settings[0] "1" turns music and sound on, "0" off; the scenes read it from globalData[2].
		InputManager.globalData[2] = int.Parse(settings[0]);
		
	}
	
}
