using UnityEngine;

/// <summary>
/// The unlocked flags by level (index level-1) for the level buttons, read from the save as the level
/// selection reads them.
/// </summary>
[System.Serializable]
public class SeleccionEscenario : XMLStarterSeleccionNivel {
	
}
