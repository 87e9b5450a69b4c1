/*
 * Ends a level. When the player enters the trigger, it sets DesactivarPausa.Ocupado, deactivates
 * controler and activates mishijos. From then on, a touch on micompra opens a store page and plays
 * a click sound.
 */
using UnityEngine;
using System;

[Serializable]
public class Final : MonoBehaviour
{
	public  int nivelvoy;
	public GameObject mishijos;
	
	
	
	public GUITexture micompra;
	public AudioClip audioclick;
	public GameObject controler;

	public virtual void  OnTriggerEnter ( Collider other   ){
	
		
		if(other.gameObject.tag==Tags.player){
		
			DesactivarPausa.Ocupado=true;
			controler.SetActive(false);
			mishijos.SetActive(true);
		}
		
	}

public virtual void  Update (){

		if(Input.touchCount > 0 ){ 
			

			int i;
			// Runs only when the first touch has just begun; every touch is then hit-tested.
			if (Input.GetTouch(0).phase==TouchPhase.Began) {

				for(i=0; i<Input.touchCount;i++){
					
					
					if(micompra.HitTest(Input.GetTouch(i).position)){
						
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
						audio.PlayOneShot(audioclick);
					}
					
				}

			}
		
		}
	}
		
	
}
