/*
 * Fades a full-screen texture to clear as the scene opens and, while a caller invokes EndScene
 * each frame, to black before reloading the current level.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour {
	
	public float fadeSpeed = 3.5f;
	private bool sceneStarting = true;

	void  Awake (){
		guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);}
	
	void  Update (){
		if(sceneStarting){StartScene ();}}
	
	public virtual  void  FadeToClear (){
		// Lerping a fraction of the remaining gap each frame approaches the target without
		// reaching it, hence the 0.05 and 0.95 alpha cut-offs.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);}
	
	public virtual  void  FadeToBlack (){
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);}
	
	public virtual  void  StartScene (){
		FadeToClear ();
		if(guiTexture.color.a <= 0.05f){
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;}}
	
	public virtual  void  EndScene (){
		guiTexture.enabled = true;
		FadeToBlack ();
		if(guiTexture.color.a >= 0.95f){
			Application.LoadLevel (Application.loadedLevel);}}
}
