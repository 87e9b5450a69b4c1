/*
 * Shows or hides its child objects as a menu. Escape or a touch on exitTex sets sacoMenu, and
 * FixedUpdate applies that flag to every direct child on each physics step. A touch on PauBtn
 * loads scene escena. CanceloMenu clears sacoMenu to hide the menu again.
 */
using UnityEngine;
using System;

[Serializable]
public class AEscena : MonoBehaviour
{
	public int escena;

	public  GUITexture PauBtn;
	public  bool  sacoMenu=false;
	public  GUITexture exitTex;

	public virtual void  Update (){
		
		// A key press lasts one frame, which may have no FixedUpdate, so it is read here too.
		if(Input.GetKeyDown(KeyCode.Escape))
			sacoMenu=true;

		if(Input.touchCount > 0 ){

			int i;
			// Hit tests run only on frames where the first touch has just begun; every touch is
			// then tested against both textures.
			if (Input.GetTouch(0).phase==TouchPhase.Began) {

				for(i=0; i<Input.touchCount;i++){
					
					
					if(PauBtn.HitTest(Input.GetTouch(i).position)){
						Application.LoadLevel(escena);
						// Time.timeScale is global, so it is reset to 1 here, or a paused game
						// would stay frozen in the loaded scene.
						Time.timeScale=1;
					}
					
					if(exitTex.HitTest(Input.GetTouch(i).position)){
						sacoMenu=true;
						
					}

				}

			}

		}
		
	}
	
	
	
	public virtual void  FixedUpdate (){
		
		if(Input.GetKeyDown(KeyCode.Escape)||sacoMenu)
			
			
			sacoMenu=true;
		
		if (sacoMenu){
			for(int t=0;t<transform.childCount;t++){
				transform.GetChild(t).gameObject.SetActive(sacoMenu);
				
			}
		}
		
		else{
			
			for(int t=0;t<transform.childCount;t++){
				transform.GetChild(t).gameObject.SetActive(sacoMenu);
			}

			
		} 


		
		
	}
	
	
	
	
}
