/*
 * Sizes this GUITexture's pixel inset to the screen's current resolution at start and anchors it
 * at the origin; each field is read, changed and written back because pixelInset returns a copy of
 * the Rect.
 */
using UnityEngine;

public class TopeScreen : MonoBehaviour {
	
	
	void  Start (){
		
		Rect inset = GetComponent <GUITexture>().pixelInset;
		inset.width = Screen.currentResolution.width;
		GetComponent <GUITexture>().pixelInset = inset;
		
		inset = GetComponent <GUITexture>().pixelInset;
		inset.height = Screen.currentResolution.height;
		GetComponent <GUITexture>().pixelInset = inset;
		
		inset = GetComponent <GUITexture>().pixelInset;
		inset.x = 0;
		GetComponent <GUITexture>().pixelInset = inset;
		
		inset = GetComponent <GUITexture>().pixelInset;
		inset.y = 0;
		GetComponent <GUITexture>().pixelInset = inset;
	}
}
