/*
 * Hides the AEscena menu: a touch on this object's GUITexture clears sacoMenu on miBoton's
 * AEscena, whose FixedUpdate then deactivates the menu's children.
 */
using UnityEngine;
using System;

[Serializable]
public class CanceloMenu : MonoBehaviour
{

public	GameObject miBoton; //here cambio escena : play again

	private AEscena cambioB;
		
		private  GUITexture PauBtn;
		
		
		
		
		public virtual void  Awake (){
			
			PauBtn = (GUITexture) GetComponent(typeof(GUITexture)); 
			
			
		}
		
		public virtual void  Start (){
			// Done in Start, after every Awake has run.
			cambioB= (AEscena)miBoton.GetComponent(typeof(AEscena)); 
		
		}

  
		public virtual void  Update (){
			
			if(Input.touchCount > 0 ){ 
				
				
				int i;
				for(i=0; i<Input.touchCount;i++){
					
					
					// Touches of any phase count here, so holding the button clears the flag on
					// every frame.
					if(PauBtn.HitTest(Input.GetTouch(i).position)){
						
						cambioB.sacoMenu=false;
					
						
					}
				}
				
			}
		}
	
   
}
