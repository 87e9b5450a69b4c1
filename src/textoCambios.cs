using UnityEngine;

/// <summary>
/// Sets this object's GUIText once at Start, so the object needs a GUIText.
/// </summary>
public class textoCambios : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
		//Cambiamos el guitexto dependiendo del idioma que haya sido seleccionado y el texto que haya en el XML
		guiText.text=LanguageManager.GetText("Brestart");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
