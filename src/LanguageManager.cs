using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// Textos del juego: lee Resources/Language.xml una sola vez y devuelve cada frase por su clave.
// Formato: <languages><Spanish><string name="clave">texto</string>...</Spanish></languages>
public class LanguageManager
{
	public const string idioma = "Spanish";

	private static Dictionary<string, string> textos;

	public static string GetText (string key) {
		if (textos == null)
			textos = Cargar();
		string texto;
		// una clave que falta se ve en pantalla tal cual
		if (textos == null || !textos.TryGetValue(key, out texto))
			return key;
		return texto;
	}

	private static Dictionary<string, string> Cargar () {
		TextAsset fichero = Resources.Load("Language") as TextAsset;
		if (fichero == null) {
			Debug.LogWarning("LanguageManager: no encuentro Resources/Language");
			return null;
		}

		XmlDocument xml = new XmlDocument();
		xml.LoadXml(fichero.text.TrimStart('\uFEFF'));

		// el idioma elegido, o el primero que haya
		XmlNode lengua = xml.DocumentElement.SelectSingleNode(idioma);
		if (lengua == null)
			lengua = xml.DocumentElement.FirstChild;

		Dictionary<string, string> leidos = new Dictionary<string, string>();
		if (lengua != null) {
			foreach (XmlNode nodo in lengua.ChildNodes) {
				XmlElement frase = nodo as XmlElement;
				if (frase == null || frase.Name != "string")
					continue;
				leidos[frase.GetAttribute("name")] = frase.InnerText.Trim();
			}
		}
		return leidos;
	}
}
