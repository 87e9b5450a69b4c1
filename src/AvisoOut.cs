/*
 * When a touch begins on this object's own GUITexture, which is fetched in Awake, the object mio
 * is deactivated.
 */
using UnityEngine;
using System;

[Serializable]
public class AvisoOut : MonoBehaviour
{

	public  GUITexture PauBtn;
	
	public  GameObject mio;
	
	public virtual void  Awake (){
		PauBtn = (GUITexture) GetComponent(typeof(GUITexture)); 

		
		}
	
	
	
	public virtual void  Update (){

		if(Input.touchCount > 0 ){ 
			int i;
			if (Input.GetTouch(0).phase==TouchPhase.Began) {

				for(i=0; i<Input.touchCount;i++){

					if(PauBtn.HitTest(Input.GetTouch(i).position)){

								mio.SetActive(false);

					}
				}
			}
		
		}
	}
	
}
