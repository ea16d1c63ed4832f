using UnityEngine;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// The save file in Application.persistentDataPath: per level its unlocked flag, best score (digits,
/// empty for none) and play count, then the settings strings.
/// </summary>
[System.Serializable]
public class XMLManager : MonoBehaviour {
	
	public bool newRecord;
	
	public void EscribirNiveles (int nivel) {
		
		XDocument datos = Leer();
		XElement guardado = Nivel(datos, nivel);
		
		// There is no level after the last one to unlock.
		if (guardado == null) return;
		
		guardado.SetAttributeValue("desbloqueado", true);
		Guardar(datos);
		
	}
	
	/// <summary>
	/// Keeps the higher score; newRecord tells whether the new one was higher.
	/// </summary>
	public void EscribirScores (int nivel, int score) {
		
		XDocument datos = Leer();
		XElement guardado = Nivel(datos, nivel);
		
		newRecord = (string)guardado.Attribute("score") == "" || score > (int)guardado.Attribute("score");
		
		if (newRecord) guardado.SetAttributeValue("score", score);
		Guardar(datos);
		
	}
	
	public void EscribirVecesPlay (int nivel, int veces) {
		
		XDocument datos = Leer();
		Nivel(datos, nivel).SetAttributeValue("veces", veces);
		Guardar(datos);
		
	}
	
	public int LeerTotalScores () {
		
		return Leer().Root.Elements("nivel").Sum(n => (string)n.Attribute("score") == "" ? 0 : (int)n.Attribute("score"));
		
	}
	
	/// <summary>
	/// Levels passed at the first try: the play count is saved when a level is passed.
	/// </summary>
	public int LeerTotalVecesPlayUno () {
		
		return Leer().Root.Elements("nivel").Count(n => (int)n.Attribute("veces") == 1);
		
	}
	
	/// <summary>
	/// Reads the save, creating it when it is missing: 28 levels with the first unlocked, settings[0] "1".
	/// </summary>
	public static XDocument Leer () {
		
		if (!File.Exists(Ruta())) Guardar(new XDocument(new XElement("guardado",
			Enumerable.Range(1, 28).Select(i => new XElement("nivel", new XAttribute("desbloqueado", i == 1), new XAttribute("score", ""), new XAttribute("veces", 0))),
			new XElement("setting", "1"))));
		
		return XDocument.Load(Ruta());
		
	}
	
	private static XElement Nivel (XDocument datos, int nivel) {
		
		return datos.Root.Elements("nivel").ElementAtOrDefault(nivel - 1);
		
	}
	
	private static void Guardar (XDocument datos) {
		
		Directory.CreateDirectory(Application.persistentDataPath);
		datos.Save(Ruta());
		
	}
	
	private static string Ruta () {
		
		return Path.Combine(Application.persistentDataPath, "guardado.xml");
		
	}
	
}
