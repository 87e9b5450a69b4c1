/*
 * Draws a one-line debug label with the state of four on-screen buttons, using a GUI skin picked
 * once in Awake from the screen width. On each GUI pass, OnGUI asks getStatusOfButton about every
 * button transform, which reads the ControllerGUIButton flag isOverImage.
 */
using UnityEngine;

[System.Serializable]
public class GUIDebug : MonoBehaviour{
	public JoystickCircle joystickCircleToWriteOutput;
	public JoystickCircle joystickCircleToWriteOutput2;
	
	public Transform guiTextureTransformButtonA;
	public Transform guiTextureTransformButtonB;
	public Transform guiTextureTransformButtonC;
	public Transform guiTextureTransformButtonD;
	
	public GUISkin skinIPhone3;
	public GUISkin skinIPhone4;
	
	private bool isIPhone4;
	
	private bool pauseGame;
	private bool showGUI;
	
	public virtual void Awake() {
	    // Widths above 500 pixels select skinIPhone4, so 640 gives true and 480 gives false; the
	    // value is read once only.
	    isIPhone4 = Screen.width > 500;
	}
	
	public virtual string getStatusOfButton(Transform guiTextureTransform) {
		string status;
		
		// An unassigned button reports "None" without looking up any component.
		if (guiTextureTransform) {
			ControllerGUIButton controller = (ControllerGUIButton) guiTextureTransform.GetComponent(typeof(ControllerGUIButton));
			if (controller.isOverImage)
				status = "Pressed";
			else
				status = " - ";
		} else
			status = "None";
		
		return status;
	}
	
	// Muestra el estado de cada boton; sin esto nadie llama a getStatusOfButton
	public virtual void OnGUI() {
		GUI.skin = isIPhone4 ? skinIPhone4 : skinIPhone3;
		// The label covers the left half of the screen width and 5% of its height, starting at the
		// top-left corner.
		GUI.Label(new Rect(0, 0, Screen.width * 0.5f, Screen.height * 0.05f), "A: " + getStatusOfButton(guiTextureTransformButtonA) + " B: " + getStatusOfButton(guiTextureTransformButtonB)
			+ " C: " + getStatusOfButton(guiTextureTransformButtonC) + " D: " + getStatusOfButton(guiTextureTransformButtonD));
	}
}
