using UnityEngine;

public class TopeScreen : MonoBehaviour {
	
	
	/// <summary>
	/// Covers the display's current resolution from the origin; pixelInset returns a copy, so each
	/// change is written back.
	/// </summary>
	void  Start (){
		
		int size = Screen.currentResolution.width;
		Rect inset = GetComponent <GUITexture>().pixelInset;
		inset.width = size;
		GetComponent <GUITexture>().pixelInset = inset;
		
		size = Screen.currentResolution.height;
		inset = GetComponent <GUITexture>().pixelInset;
		inset.height = size;
		GetComponent <GUITexture>().pixelInset = inset;
		
		size = 0;
		inset = GetComponent <GUITexture>().pixelInset;
		inset.x = size;
		GetComponent <GUITexture>().pixelInset = inset;
		
		size = 0;
		inset = GetComponent <GUITexture>().pixelInset;
		inset.y = size;
		GetComponent <GUITexture>().pixelInset = inset;
	}
}
