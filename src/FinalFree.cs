/*
 * When the player enters the trigger, it sets DesactivarPausa.Ocupado, saves nivelvoy under the
 * Nivel preference and loads scene index 2.
 */
using UnityEngine;
using System;

[Serializable]
public class FinalFree : MonoBehaviour
{
	public  int nivelvoy;

	public virtual void  OnTriggerEnter ( Collider other   ){

		
		if(other.gameObject.tag==Tags.player){
			
			DesactivarPausa.Ocupado=true;
			PlayerPrefs.SetInt("Nivel",nivelvoy);
			Application.LoadLevel(2);
		}
		
	}

	
}
