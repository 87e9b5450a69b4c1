/*
 * Draws a menu of demo scenes with Unity's immediate-mode GUI and loads the scene whose button is
 * pressed, by name. The constructor sets layout ratios that size and place each button as
 * fractions of the screen, so the layout scales with resolution. Start picks one of two skins by
 * screen width. After any press, a shared flag swaps the buttons for a loading label on later
 * OnGUI passes.
 */
using UnityEngine;

public class ControllerMenu : MonoBehaviour {

	public GUISkin skinIPhone3;

	public GUISkin skinIPhone4;

	/// <summary>
	/// Each ratio is multiplied by Screen.width or Screen.height at draw time, not stored in
	/// pixels.
	/// </summary>
	float marginFromLeftRatio;

	float marginFromTopRatio;

	float marginBetweenButtonRatio;

	float widthOfButtonRatio;

	float heightOfButtonRatio;

	/// <summary>
	/// Starts false in Start and is set true by each button before its scene load.
	/// </summary>
	bool isClickedOneOfThem;

	bool isIPhone4;

	public ControllerMenu() {
		marginFromLeftRatio = 0.1f;
		marginFromTopRatio = 0.09f;
		// Button k (0 to 7) has its top at height * (0.09 + 0.1k). With a button height of 0.08,
		// this leaves a 0.02 gap between buttons.
		marginBetweenButtonRatio = 0.1f;

		widthOfButtonRatio = 0.8f;
		heightOfButtonRatio = 0.08f;
	}


	// Use this for initialization
	public void Start () {
		isClickedOneOfThem = false;
		// A 640-pixel-wide screen selects the iPhone 4 skin, and a 320-pixel-wide one selects the
		// iPhone 3 skin.
		isIPhone4 = Screen.width > 500;
	}



	public void OnGUI() {
		// OnGUI runs several times per frame, so the skin is set again on every pass.
		GUI.skin = isIPhone4 ? skinIPhone4 : skinIPhone3;

		// The label spans 0.4 to 0.6 of the width and 0.45 to 0.55 of the height, which centres
		// it.
		if (isClickedOneOfThem)
			GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), "Loading...");			
		else
		{
			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * marginFromTopRatio, Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Static Joystick - Alwasy Visible - Linear - No Button")) {
				// Setting the flag hides every button on later passes, so a second scene cannot be
				// chosen while one is loading.
				isClickedOneOfThem = true;
				Application.LoadLevel("1 DemoSceneStaticJoystikNoExtraButton");
			}
			
			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Alwasy Visible - Linear - No Button")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("2 DemoSceneDynamicJoystikNoExtraButton");
			}
			
			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 2 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Linear - No Button")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("3 DemoSceneDynamicJoystikTouchVisibleNoExtraButton");
			}
						
			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 3 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - No Button")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("4 DemoSceneDynamicJoystikTouchVisibleCubicNoExtraButtons");
			}

			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 4 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - Two Buttons")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("5 DemoSceneDynamicJoystikTouchVisibleCubicTwoButtons");
			}

			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 5 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - Four Buttons")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("6 DemoSceneDynamicJoystikTouchVisibleCubicFourButtons");
			}

			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 6 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Exponential - Four Buttons")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("7 DemoSceneDynamicJoystikTouchVisibleExpFourButtons");
			}

			// Last row: k = 7 puts its top at 0.79 and its bottom at 0.87 of the screen height.
			if(GUI.Button(new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + 7 * marginBetweenButtonRatio), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), " Two Dynamic Joysticks - Touch Visible - Exponential")) {
				isClickedOneOfThem = true;
				Application.LoadLevel("8 DemoSceneDynamicTwoJoystikTouchVisibleNoExtraButton");
			}
		}
	}
}	
