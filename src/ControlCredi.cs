using UnityEngine;

/// <summary>
/// Start fills linea1 to linea6 once, in order, from keys credi1 to credi6. All six fields must be
/// assigned, and the text is not refreshed later.
/// </summary>
public class ControlCredi : MonoBehaviour {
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

		linea1.guiText.text=LanguageManager.GetText("credi1");
		linea2.guiText.text=LanguageManager.GetText("credi2");
		linea3.guiText.text=LanguageManager.GetText("credi3");
		linea4.guiText.text=LanguageManager.GetText("credi4");
		linea5.guiText.text=LanguageManager.GetText("credi5");
		linea6.guiText.text=LanguageManager.GetText("credi6");
	}
}
