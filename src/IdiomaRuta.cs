/*
 * Picks a language code from the device's system language when the object starts, then loads a
 * localized texture from Resources onto the GUITexture on the same GameObject. The texture
 * reference is cleared again when the object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class IdiomaRuta : MonoBehaviour
{
	/// <summary>
	/// Suffix of the resource name; e.g. with "es" and "titulo" the path becomes
	/// "_Localizacion/es/es_titulo".
	/// </summary>
	public string imagenes;

	private int index;

	private string idioma;

	public IdiomaRuta()
	{
		// Stays "en" for any system language without a matching branch below, since Start has no
		// final else.
		idioma = "en";
	}

	public virtual void Start()
	{
		index = 0;
		if (Application.systemLanguage == SystemLanguage.English)
		{
			index = 0;
			idioma = "en";
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			index = 1;
			idioma = "es";
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			index = 2;
			idioma = "fr";
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			index = 3;
			idioma = "de";
		}
		else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			index = 4;
			idioma = "pt";
		}
		else if (Application.systemLanguage == SystemLanguage.Russian)
		{
			index = 5;
			idioma = "ru";
		}
		else if (Application.systemLanguage == SystemLanguage.Chinese)
		{
			index = 6;
			idioma = "ch";
		}
		else if (Application.systemLanguage == SystemLanguage.Korean)
		{
			index = 7;
			idioma = "kr";
		}
		else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			index = 8;
			idioma = "it";
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			index = 9;
			idioma = "jp";
		}
		// Needs a GUITexture on this GameObject; if no resource exists at the path, Resources.Load
		// returns null and the texture is left empty.
		GetComponent<GUITexture>().texture = (Texture)Resources.Load("_Localizacion/" + idioma + "/" + idioma + "_" + imagenes);
	}

	public virtual void OnDestroy()
	{
		GetComponent<GUITexture>().texture = null;
	}

	public virtual void Main()
	{
	}
}
