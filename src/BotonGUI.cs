/*
 * Draws a GUI button on every OnGUI call, in the editor too, with position and size given as
 * screen fractions; the height also scales by screen width.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class BotonGUI : MonoBehaviour
{

	[Range(0f, 1f)]
	public float posicion_x;
	[Range(0f, 1f)]
	public float posicion_y;
	[Range(0f, 1f)]
	public float escala_x;
	[Range(0f, 1f)]
	public float escala_y;
	
	
	
	public virtual void  OnGUI (){
		
		
		GUI.Button(new Rect(posicion_x * Screen.width,posicion_y * Screen.height,escala_x * Screen.width,escala_y * Screen.width),"ESO ES TODO" );
		
	}
	
	
	
	
	
	
}
