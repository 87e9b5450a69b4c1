/*
 * Handles one enemy's death. Awake caches this animator, HashIDs and LastPlayerSighting from the
 * game controller, the third child as a shadow, and the player's animator. Matar, called by
 * MuereLaser, plays the death and player win animations once, resets the global sighting and
 * strips this object down to Animator and Transform. OnBecome reads vivoSoy to fade the body.
 */
using UnityEngine;
using System;

[Serializable]
public class Morir : MonoBehaviour
{
	private  Animator anim;
	private  HashIDs hash;

	 public bool vivoSoy=false;
	
	private  MeshRenderer MiMesh;

	private GameObject miSombra;

	private GameObject chica;
	private  Animator playeranim;
	private LastPlayerSighting lastPlayerSighting;
	
	
	
	
	public virtual void  Awake (){
		anim              = (Animator)GetComponent(typeof(Animator));
		lastPlayerSighting= (LastPlayerSighting)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(LastPlayerSighting));
		hash              = (HashIDs)      GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));
		
		
		// GetChild(2) needs at least three children, or it throws.
		miSombra =transform.GetChild(2).gameObject;			  
		chica = GameObject.FindGameObjectWithTag(Tags.player);
		playeranim        = (Animator)   chica.GetComponent(typeof(Animator))	;	  
		
		
	}
	
	
	public virtual void  Start (){
		// Layer 1 starts at weight 0, so only the base layer plays.
		anim.SetLayerWeight(1,0f);
		vivoSoy=true;
		
	}
	
	public virtual void  Matar (){	
	 if(vivoSoy==true){
		vivoSoy=false;
	DesactivarPausa.Ocupado=true;
			anim.SetBool(hash.MuereBool, true);			
			playeranim.SetBool(hash.WinnerBool, true);			
			Destroy(miSombra.gameObject);
			lastPlayerSighting.position = lastPlayerSighting.resetPosition;	

		}
		// This runs on every call, not just the first, so components added since an earlier call
		// are also removed.
		Component[] componentes=GetComponents (typeof(Component));
		foreach (Component componente in componentes) {

			if(!(componente is Animator)&!(componente is Transform)){
			
				Destroy(componente);
			}
		}

	}
	

		
}
