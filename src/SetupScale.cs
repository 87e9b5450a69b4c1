/*
 * On awake, stretches this GUITexture's transform when the screen's aspect differs from the design
 * aspect. Design and screen are each classed as iPhone (3:2) or iPad (4:3); any other screen
 * matches neither and nothing changes.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class SetupScale : MonoBehaviour {

	public AspectRatioExtended aspectRatioTypeInEditorMode= AspectRatioExtended.NAN;
	private AspectRatioExtended aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN; // this is automatically set
	public ScaleModeExtended scalingMode = ScaleModeExtended.ScaleToFit;
	
	void Awake ()
	{
		// An unset design aspect only logs an error; an unset scaling mode skips scaling without a
		// message.
		if ( aspectRatioTypeInEditorMode != AspectRatioExtended.NAN ){
			if ( scalingMode != ScaleModeExtended.NAN ){
				scaleTheTextureWithScreen();
			}
		}else{
			Debug.LogError("Current Aspect Ratio should be set to use scaling!");
		}
	}
	
	protected bool isAspectRatioSameWithEditor()
	{
		return true;
	}
	
	protected  void scaleTheTextureWithScreen ()
	{
		
		float editorAspectRatio ;
		
		float currentDeviceAspectRatio = ( (float)Screen.width )/ ( (float) Screen.height );
		float textureAspectRatio = transform.localScale.x/transform.localScale.y;
		
		switch ( aspectRatioTypeInEditorMode ){
		case AspectRatioExtended.iPhone:
			editorAspectRatio = 3.0f/2.0f;
			break;
		case AspectRatioExtended.iPad:
			editorAspectRatio = 4.0f/3.0f;
			break;
		default:
			editorAspectRatio = -1;
			break;
		}
		// Exact float comparison: only sizes whose width/height division lands exactly on 1.5 or
		// the float 4/3 are recognised, e.g. 960x640 gives 1.5.
		if ( currentDeviceAspectRatio == 1.5f ){
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPhone;
		}else if ( currentDeviceAspectRatio == 4.0f/3.0f ){
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPad;
		}else{
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN;
		}
		print( "Aspect Ratio Type Current Device : " + aspectRatioTypeInCurrentDevice);
		
		
		if ( aspectRatioTypeInEditorMode != aspectRatioTypeInCurrentDevice && aspectRatioTypeInEditorMode != AspectRatioExtended.NAN && aspectRatioTypeInCurrentDevice != AspectRatioExtended.NAN ){
			
			if ( editorAspectRatio > currentDeviceAspectRatio ){
				
				switch ( scalingMode ){
					
				case ScaleModeExtended.ScaleToFit:
					// Only an iPhone design on an iPad screen reaches here; with scale (1, 1), y =
					// 1 * 1.333 / (1.5 * 1) ≈ 0.889, shrinking the height.
					float scaleHeight = transform.localScale.x * currentDeviceAspectRatio / ( editorAspectRatio * textureAspectRatio );
					Vector3 fitScale = transform.localScale;
					fitScale.y = scaleHeight;
					transform.localScale = fitScale;
					break;
					
				case ScaleModeExtended.ScaleToFill:
					// Fill keeps the height and widens x instead; the same numbers give x = 1 *
					// 1.5 / 1.333 ≈ 1.125.
					float scaleWidth = transform.localScale.y * ( editorAspectRatio * textureAspectRatio ) / currentDeviceAspectRatio;
					Vector3 fillScale = transform.localScale;
					fillScale.x = scaleWidth;
					transform.localScale = fillScale;
					break;
					
				default:
					// Do Nothing
					break;
				}
			}
		}
		
	}
	
}
