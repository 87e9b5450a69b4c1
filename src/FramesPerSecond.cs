using UnityEngine;
using System;

// Attach this to a GUIText to make a frames/second indicator.
//
// It calculates frames/second over each updateInterval,
// so the display does not keep changing wildly.
//
// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
	public float updateInterval;
	private  float accum = 0f;
	private  int frames = 0;
	private  float timeleft;
	
	/// <summary>
	/// Sets the default; a value serialized in the inspector overrides it.
	/// </summary>
	public FramesPerSecond() {
		// How often should the number be updated
		updateInterval = 0.5f;
	}
	
	public virtual void  Start (){
		// Without a GUIText, Update would fail when writing text, so the script disables itself.
		if( !guiText ) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return ;
		}
		timeleft = updateInterval;
	}
	
	public virtual void  Update (){
		timeleft -= Time.deltaTime;
		// Each frame adds its own rate. Frames of 0.02, 0.02 and 0.04 s add 50, 50 and 25,
		// averaging 41.67.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( !(timeleft > 0f) ) {
			// display two fractional digits (f2 format)
			guiText.text = "Fps : " + (accum/frames).ToString("f2")
				+ " LoD : "+QualitySettings.shadowDistance.ToString();
			// A new interval starts with both sums cleared.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
