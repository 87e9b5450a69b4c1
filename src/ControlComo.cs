using UnityEngine;

/// <summary>
/// Start fills linea1 to linea6 once, in order, from keys comon1 to comon6. All six fields must be
/// assigned, and the text is not refreshed later.
/// </summary>
public class ControlComo : MonoBehaviour {
	//preparamos 6 lineas de texto
	public GUIText linea1;
	public GUIText linea2;
	public GUIText linea3;
	public GUIText linea4;
	public GUIText linea5;
	public GUIText linea6;
	
	// Use this for initialization
	public virtual void Start () {
		//Cambiamos los text por la función LanguageManager que recoje el texto de Language.xml 
		linea1.guiText.text=LanguageManager.GetText("comon1");
		linea2.guiText.text=LanguageManager.GetText("comon2");
		linea3.guiText.text=LanguageManager.GetText("comon3");
		linea4.guiText.text=LanguageManager.GetText("comon4");
		linea5.guiText.text=LanguageManager.GetText("comon5");
		linea6.guiText.text=LanguageManager.GetText("comon6");
	}
}
